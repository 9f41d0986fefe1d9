// The screens: the NGUI screens the menus switch between (play/MainScreen.Screens.cs), the back button's input,
// the button sound, the popups' place, and the welcome screen over the board at the start, with its loading text.
using UnityEngine;

public static partial class Scene
{
	private static void screens(GameObject machine, GameObject game)
	{
		MainScreen.screens(game);
		system<HardwareButtonInputManager>(game);
		set(game.GetComponentInChildren<Sound>(), "SFX_BUTTON", new AudioClip { name = "button" }, "SFX_DIALOG_POPUP", new AudioClip { name = "dialog_popup" });
		set(game.GetComponentInChildren<PopupManager>(), "m_popup_location_data", new[] { new PopupManager.PopupLocationData { location = PopupManager.PopupLocations.Center, popup_target = child(GameObject.Find("UI Root"), "Popups", Vector3.zero).transform } });

		// In a debug build, an on-screen back button under the debug menu.
		GameObject debug_buttons = child(game.GetComponentInChildren<DebugMenu>().gameObject, "DebugHardwareButtons", Vector3.zero);
		debug_buttons.AddComponent<DebugHardwareButtons>();
		set(child(debug_buttons, "Back", Vector3.zero).AddComponent<OnClickUseCallbackRegistry>(), "m_callback_name", "back_button", "m_callback_object", debug_buttons);

		// The welcome screen, above the board: the loading text, then the continue and why buttons along the bottom
		// of the screen (taps at 320,80 and 512,80).
		GameObject welcome = new GameObject("WelcomeScreen");
		GameObject loading_text = child(welcome, "LoadingText", new Vector3(0f, 3f, 3f));
		loading_text.AddComponent<MeshRenderer>();
		set(loading_text.AddComponent<Loading>(), "m_loading_text", loading_text.AddComponent<TextMesh>());
		GameObject continue_button = welcome_button(welcome, "Continue", new Vector3(0f, 3f, 4f));
		GameObject why_button = welcome_button(welcome, "Why", new Vector3(-1.2f, 3f, 4f));
		set(welcome.AddComponent<WelcomeScreen>(),
			"OBJ_B_CONTINUE", continue_button,
			"RENDERER_T_CONTINUE", continue_button.GetComponentInChildren<MeshRenderer>(),
			"OBJ_B_WHY", why_button,
			"RENDERER_T_WHY", why_button.GetComponentInChildren<MeshRenderer>(),
			"TEXT_LOADING", loading_text.GetComponent<TextMesh>());
	} // screens()

	private static GameObject welcome_button(GameObject welcome, string name, Vector3 position)
	{
		GameObject go = child(welcome, name, position);
		set(go.AddComponent<BoxCollider>(), "size", new Vector3(1f, 0.1f, 0.5f));
		GameObject text = child(go, "Text", Vector3.zero);
		text.AddComponent<TextMesh>().text = name;
		text.AddComponent<MeshRenderer>().enabled = false;
		return go;
	} // welcome_button()
} // Scene
