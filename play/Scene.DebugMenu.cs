// The debug menu's popup list, on the debug menu's own object (shown in a debug build only): its title label,
// and its messages sent to the debug menu; the banner script its plug-in entries start.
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
	} // debug_menu()
} // Scene
