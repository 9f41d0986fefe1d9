// The screens the menus switch between, on the NGUI root: the main screen's buttons, the menu, the options and the
// exit (quit prompt) screens, each shown only while it is the current screen; the about dialog the menu opens.
using UnityEngine;

public static partial class MainScreen
{
	public static void screens(GameObject game)
	{
		GameObject root = GameObject.Find("UI Root");
		GameObject main = root.transform.Find("Main").gameObject;

		// The main screen's menu button (the other screens' buttons come with their screens).
		button(main, "MenuButton", "Menu", "ViewModel.menus.menu_button_pressed");

		// The about dialog: its panel, its fade, the parameter it was opened with and its close button.
		GameObject about = screen_panel(null, "DialogAbout", ScreenType.Invalid, "About");
		Scene.set(about.AddComponent<DialogBase>(), "m_name", "DialogAbout", "m_additional_prefabs", new GameObject[0], "m_additional_prefab_resource_ids", new ResourceManager.ResourceId[0]);
		about.AddComponent<DialogTransition>();
		GameObject link = ui(about, "LocalLink");
		link.AddComponent<UILabel>();
		Scene.set(link.AddComponent<DialogParamTextBinding>(), "m_parameter", DialogParamType.InternalUrl, "m_prefix", "Local link:", "m_postfix", "");
		GameObject close = screen_button(about, "Close", "Close");
		Scene.set(close.AddComponent<OnClickUseCallbackRegistry>(), "m_callback_name", "close_dialog", "m_callback_object", game.GetComponentInChildren<DialogManager>().gameObject);
		GameObject about_prefab = Runtime.make_prefab(about);

		// The menu: the options, the about dialog, and back to the game.
		GameObject menu = screen_panel(root, "Menu", ScreenType.Menu, "Menu");
		Scene.set(screen_button(menu, "Options", "Options").AddComponent<NguiSetScreenOnClick>(), "m_screen", ScreenType.DialogSettings);
		Scene.set(screen_button(menu, "About", "About").AddComponent<OnClickOpenDialog>(), "m_dialog_prefab", about_prefab, "m_parameter", DialogParamType.InternalUrl);
		button(menu, "Back", "Back", "ViewModel.menus.close_all_and_return_to_main_screen");

		// The options: the volume slider (across the top of the screen), the check boxes and the links.
		GameObject options = screen_panel(root, "Options", ScreenType.DialogSettings, "Options");
		GameObject volume = ui(options, "VolumeSlider");
		volume.transform.localPosition = new Vector3(0f, 0.9375f, 1f);
		Scene.set(volume.AddComponent<BoxCollider>(), "size", new Vector3(1f, 0.05f, 0.1f));
		Scene.set(options.AddComponent<OptionsScreen>(),
			"m_volume_slider", volume.AddComponent<UISlider>(),
			"m_notification_checkbox", ui(options, "NotificationCheckbox").AddComponent<UICheckbox>(),
			"m_game_center_checkbox", ui(options, "GameCenterCheckbox").AddComponent<UICheckbox>());
		button(options, "Privacy", "Privacy Policy", "ViewModel.optionsScreen.on_privacy_button_click");
		button(options, "Terms", "Terms of Service", "ViewModel.optionsScreen.on_terms_of_service_button_click");
		button(options, "MoreGames", "More Games", "ViewModel.optionsScreen.on_more_games_button_click");
		button(options, "SpecialCoins", "Special Coins", "ViewModel.optionsScreen.on_special_coins_button_click");
		button(options, "Back", "Back", "ViewModel.optionsScreen.on_back_button_click");

		// The exit screen: the quit prompt that the back button brings up on the main screen.
		GameObject exit = screen_panel(root, "Exit", ScreenType.Quit, "Quit the game?");
		exit.AddComponent<ExitScreen>();
		button(exit, "Yes", "Yes", "ViewModel.exitScreen.on_yes_button_click");
		Scene.set(screen_button(exit, "No", "No").AddComponent<NguiSetScreenOnClick>(), "m_screen", ScreenType.Main);
		button(exit, "MoreGames", "More Games", "ViewModel.exitScreen.on_more_games_button_click");

		return;
	} // screens()

	// A screen's panel with its title, shown only while the current screen is its screen (a dialog's: always).
	internal static GameObject screen_panel(GameObject parent, string name, ScreenType screen_type, string title)
	{
		GameObject go = ui(parent, name);
		go.AddComponent<UIPanel>();
		if (screen_type != ScreenType.Invalid)
		{
			Scene.set(go.AddComponent<ScreenModeVisibilityBinding>(), "m_screen_mode", screen_type);
		}
		ui(go, "Title").AddComponent<UILabel>().text = title;

		return go;
	} // screen_panel()

	// A button with its label.
	private static GameObject screen_button(GameObject parent, string name, string text)
	{
		GameObject go = ui(parent, name);
		go.AddComponent<UILabel>().text = text;

		return go;
	} // screen_button()

} // MainScreen
