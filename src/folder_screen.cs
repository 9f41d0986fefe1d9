/*
 * A screen of the game kept as the one instance of its class T: get_instance gives it, and show
 * brings it up and tells Menus that it is the screen now. It waits hidden until shown, and hides
 * when Menus goes to another screen.
 */
using UnityEngine;

public abstract class folder_screen<T> : MonoBehaviour where T : folder_screen<T>
{
	private static T s_instance = null;

	[SerializeField] private ScreenType m_screen_type = ScreenType.Invalid;

	//==========================================================================
	protected virtual void Awake()
	{
		s_instance = (T)this;
		Menus.on_after_screen_change_event += on_after_screen_change_listener;
		gameObject.SetActive(false);

		return;
	} // Awake()

	//==========================================================================
	private void on_after_screen_change_listener(ScreenType screen_before_change, ScreenType screen_after_change, bool forced_transition)
	{
		if (this != null && m_screen_type != ScreenType.Invalid)
		{
			gameObject.SetActive(screen_after_change == m_screen_type);
		} // if

		return;
	} // on_after_screen_change_listener()

	//==========================================================================
	public static T get_instance()
	{
		return s_instance;
	} // get_instance()

	//==========================================================================
	public void show()
	{
		gameObject.SetActive(true);
		if (m_screen_type != ScreenType.Invalid)
		{
			Menus.set_screen(m_screen_type, false);
		} // if

		return;
	} // show()
} // folder_screen
