// The debug menu's popup list, on the debug menu's own object (shown in a debug build only): its title label,
// and its messages sent to the debug menu; the banner script its plug-in entries start; the FPS counter's line
// and the coin counter's pulse.
using UnityEngine;

public static partial class Scene
{
	private static void debug_menu(GameObject machine, GameObject game)
	{
		DebugMenu menu = game.GetComponentInChildren<DebugMenu>();
		GameObject popup = menu.gameObject;
		popup.layer = MainScreen.NGUI_LAYER;
		// Its button sits in the screen's top right corner, in front of the screen, over no other control
		// (a tap at 608 945).
		popup.transform.localPosition = new Vector3(0.6f, 0.97f, -1f);
		set(popup.AddComponent<BoxCollider>(), "size", new Vector3(0.1f, 0.05f, 1f));
		GameObject title = child(popup, "Label", Vector3.zero);
		title.layer = MainScreen.NGUI_LAYER;
		UILabel label = title.AddComponent<UILabel>();
		label.text = "Debug Menu";

		UIMultiPopupList list = popup.AddComponent<UIMultiPopupList>();
		list.textLabel = label;
		list.eventReceiver = popup;
		list.isAnimated = false;
		list.backgroundSprite = "debug_menu_background";
		list.highlightSprite = "debug_menu_highlight";
		set(menu, "m_popup_list", list);

		// The banner script the debug menu's plug-in entries start.
		system<AdMobScript>(game);

		// The FPS counter's line on the main screen, shown while the debug menu's setting is on.
		set(game.GetComponentInChildren<ViewModel>(), "debugSystem", system<DebugSystem>(game));
		GameObject fps_counter = MainScreen.ui(GameObject.Find("UI Root/Main"), "FPSCounter");
		fps_counter.AddComponent<UILabel>();
		fps_counter.AddComponent<NguiTextBinding>().Path = "ViewModel.debugSystem.FPSCount";
		fps_counter.AddComponent<NguiVisibilityBinding>().Path = "ViewModel.debugSystem.FPSCounterVisible";

		// The coin counter's pulse: it scales up and back while the display value manager's scaling plays.
		GameObject coins = GameObject.Find("UI Root/Main/Coins");
		TweenScale pulse = coins.AddComponent<TweenScale>();
		pulse.to = new Vector3(1.25f, 1.25f, 1f);
		pulse.duration = 0.25f;
		pulse.enabled = false;
		coins.AddComponent<NguiTweenBinding>().Path = "ViewModel.display_value_manager.PlayerCoinsScalingActive";
	} // debug_menu()
} // Scene
