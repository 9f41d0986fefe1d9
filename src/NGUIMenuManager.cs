/*
 * The NGUI main menu: its screen holder, the mine button and the ad space filler, which shows the
 * banner of one of the studio's other apps.
 */
using UnityEngine;

// A menu screen under the screen holder, with the holder of its main menu buttons.
public class NGUIMenu : MonoBehaviour
{
	public GameObject main_menu_buttons_holder;
} // NGUIMenu

public class NGUIMenuManager : MonoBehaviour
{
	// An app banner that the ad space filler can show.
	[System.Serializable]
	public class AdSpaceFillerBanner
	{
		public AdSystem.InternalAdType app_type;
		public GameObject banner;
	} // AdSpaceFillerBanner

	public static NGUIMenuManager MainMenuManager = null;

	public GameObject m_button_mine_button;
	public GameObject screen_holder;

	[SerializeField] private AdSpaceFillerBanner[] m_ad_space_filler_banners = new AdSpaceFillerBanner[0];

	//==========================================================================
	private void Awake()
	{
		NGUIMenuManager.MainMenuManager = this;

		return;
	} // Awake()

	//==========================================================================
	// Shows the banner of the app, and only it.
	public void show_ad_space_filler(AdSystem.InternalAdType app_type)
	{
		foreach (AdSpaceFillerBanner filler in m_ad_space_filler_banners)
		{
			filler.banner.SetActive(filler.app_type == app_type);
		} // foreach

		return;
	} // show_ad_space_filler()

	//==========================================================================
	public void hide_ad_space_filler()
	{
		foreach (AdSpaceFillerBanner filler in m_ad_space_filler_banners)
		{
			filler.banner.SetActive(false);
		} // foreach

		return;
	} // hide_ad_space_filler()
} // NGUIMenuManager
