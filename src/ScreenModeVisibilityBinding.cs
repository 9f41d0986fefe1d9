/*
 * Shows its object only while the current screen is m_screen_mode. It starts hidden in Awake, and
 * on every screen change it enables or disables every renderer from itself down and sets its own
 * UIPanel alpha to 1 or 0.
 */
using UnityEngine;

public class ScreenModeVisibilityBinding : MonoBehaviour {
	[SerializeField]
		private ScreenType m_screen_mode;
	
	void Awake() {
		set_visible(false);
		Menus.on_after_screen_change_event += on_screen_change_listener;
	}

	private void on_screen_change_listener(ScreenType old_screen, ScreenType new_screen, bool screen_was_forced_to_changed) {
		// Only the new screen decides; the old screen and the forced flag are ignored.
		bool is_visible = new_screen == m_screen_mode;
		set_visible(is_visible);
	}

	private void set_visible(bool is_visible) {
		set_visible(gameObject, is_visible);
	}

	private void set_visible(GameObject game_object, bool is_visible) {
		set_renderer_visible(game_object, is_visible);
		var ui_panel = game_object.GetComponent<UIPanel>();
		if (ui_panel != null) {
			ui_panel.alpha = is_visible ? 1.0f : 0.0f;
		}
	}

	private static void set_renderer_visible(GameObject game_object, bool is_visible) {
		var renderer = game_object.GetComponent<Renderer>();
		if (renderer != null) {
			renderer.enabled = is_visible;
		}
		for (int i = 0; i < game_object.transform.childCount; i++) {
			var child_transform = game_object.transform.GetChild(i);
			set_renderer_visible(child_transform.gameObject, is_visible);
		}
	}
}
