/*
 * The options screen. Start snaps the volume slider to the current volume and then hooks the
 * slider and both checkboxes. Moving the slider snaps it to one of 11 levels, sets Sound.Volume
 * and saves it to PlayerPrefs. The other buttons open policy links, the more games placement, the
 * free coins screen through the scene's Menus, or request the menu screen. The checkbox listeners
 * do nothing.
 */
using UnityEngine;
using System.Diagnostics;

public class OptionsScreen : MonoBehaviour
{
	private const float LOGOUT_REQUEST_TIMEOUT_IN_SECONDS = 15f;
	private const float LOGOUT_REQUEST_TIMEOUT_COROUTINE_YIELD_TIME = 0.5f;
	private const int NUM_OF_VOLUME_LEVELS = 11;

	[SerializeField] private UISlider m_volume_slider;
	[SerializeField] private UICheckbox m_notification_checkbox;
	[SerializeField] private UICheckbox m_game_center_checkbox;

	private void Awake()
	{
		this.validity_checks();

		return;
	} // Awake()
	
	private void Start()
	{
		// The slider is set before its listener is attached, so this starting value is not written
		// back to PlayerPrefs.
		this.update_volume_slider_value(Sound.Volume);
		this.m_volume_slider.onValueChange += this.on_volume_slider_changed_listener;
		this.m_notification_checkbox.onChange += this.on_notification_checkbox_changed_listener;
		this.m_game_center_checkbox.onChange += this.on_game_center_checkbox_changed_listener;
	} // Start()

	[Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
		return;
	} // validity_checks()

	public void on_more_games_button_click()
	{
		AdSystem.show_more_games(AdSystem.MoreGamesPlacement.Menu);

		return;
	} // on_more_games_button_click()

	public void on_back_button_click()
	{
		Menus.set_screen(ScreenType.Menu, false);

		return;
	} // on_back_button_click()

	public void on_privacy_button_click()
	{
		Application.OpenURL(URLData.PRIVACY_POLICY_URL);

		return;
	} // on_privacy_button_click()

	public void on_terms_of_service_button_click()
	{
		Application.OpenURL(URLData.TERMS_OF_SERVICE_URL);

		return;
	} // on_terms_of_service_button_click()

	public void on_special_coins_button_click()
	{
		// The Menus component is looked up in the scene on each press.
		GameObject.FindObjectOfType<Menus>().free_coins_button_pressed();

		return;
	} // on_special_coins_button_click()

	private void on_volume_slider_changed_listener(float slider_value)
	{
		// The slider keeps to its volume levels; the volume is kept and played at from now on.
		this.update_volume_slider_value(slider_value);
		// The volume is read back from the slider after snapping, so the stored value is always
		// one of the levels.
		Sound.Volume = this.m_volume_slider.value;
		// Stored under the same key that Main deletes on a first play, and saved to disk at once.
		PlayerPrefs.SetFloat(Sound.SOUND_PLAYER_PREF_KEY, Sound.Volume);
		PlayerPrefs.Save();

		return;
	} // on_volume_slider_changed_listener()

	private void update_volume_slider_value(float slider_value)
	{
		// MathHelper snaps the value within 0 to 1 using a step of 1/11, about 0.091.
		this.m_volume_slider.value = MathHelper.smallest_quantum_in_range(slider_value, 0f, 1f, (1f / NUM_OF_VOLUME_LEVELS));

		return;
	} // update_volume_slider_value()

	private void on_notification_checkbox_changed_listener(bool check_box_state)
	{
		return;
	} // on_notification_checkbox_changed_listener()

	private void on_game_center_checkbox_changed_listener(bool check_box_state)
	{
		return;
	} // on_game_center_checkbox_changed_listener()
} // public class OptionsScreen : MonoBehaviour
