/*
 * Blinks the renderers and NGUI panels under this object from the moment it is enabled, then hides
 * them and disables itself. Each visible or hidden phase lasts 2 * m_interval seconds, counted
 * from restart. The script stops after m_duration seconds or at the first switch from a visible
 * phase to a hidden one, whichever comes first. It shows the children once, for the first phase,
 * before that switch.
 */
using UnityEngine;
using System.Diagnostics;

// This class will blink the game object until disable called
public class BlinkPulseOnEnable : MonoBehaviour {
	/// <summary>
	/// Half the length of a phase: Update divides elapsed time by 2 * m_interval.
	/// </summary>
	[SerializeField] private float m_interval;
	/// <summary>
	/// Seconds after restart at which Update hides the children and disables the script, even in
	/// the middle of a phase.
	/// </summary>
	[SerializeField] private float m_duration;

	private float m_start_time;
	private bool m_is_pulsing;
	private bool m_is_hidden;
	private bool m_last_interval;
	/// <summary>
	/// Last state pushed to the children. restart sets it false, so the first visible phase differs
	/// from it and shows them.
	/// </summary>
	private bool m_current_visible_state;

	void Awake () {
		validity_checks();
	}

	[Conditional("UNITY_EDITOR")]
	private void validity_checks() {
		if (m_duration < m_interval) {
			UnityEngine.Debug.LogWarning("BlinkPulseOnEnable script object should have a longer duration than the interval.");
		}
	}

	void OnEnable() {
		// Every enable restarts the timing from the current time.
		restart();
	}

	public void disable() {
		m_is_pulsing = false;
		m_is_hidden = false;
		set_visible(false);
		enabled = false;
	}

	public void restart() {
		m_start_time = Time.time;
		m_is_pulsing = true;
		m_is_hidden = false;
		m_last_interval = false;
		m_current_visible_state = false;
	}

	public void hide(bool should_hide) {
		m_is_hidden = should_hide;
		set_visible(should_hide);
	}

	private void set_visible(bool is_visible) {
		// Don't set visible to true if we are hidden.
		if (m_is_hidden) {
			return;
		}

		if (m_current_visible_state != is_visible) {
			m_current_visible_state = is_visible;
			// Only direct children get the panel alpha. The renderer pass recurses below them, and
			// this object's own renderer is never touched.
			for (int i = 0; i < transform.childCount; ++i) {
				var child_transform = transform.GetChild(i);
				set_visible(child_transform.gameObject, is_visible);
			}
		}
	}
	
	private void set_visible(GameObject game_object, bool is_visible) {
		set_renderer_visible(game_object, is_visible);
		var ui_panel = game_object.GetComponent<UIPanel>();
		if (ui_panel != null) {
			ui_panel.alpha = is_visible ? 1.0f : 0.0f;
		}
	}
	
	// This sets all children to match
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

	private void Update() {
		// Elapsed time over 2 * m_interval, floored; an even result means visible. With m_interval
		// 0.5, t in [0,1) gives 0 (visible) and t in [1,2) gives 1 (hidden).
		bool now_visible_interval = ((Mathf.Abs(Mathf.Floor (((Time.time - m_start_time) / (2 * m_interval)) % 2)) % 2) == 0);
		set_visible (now_visible_interval);

		bool duration_passed = ((Time.time - m_start_time) >= m_duration);
		// True only on the first frame after a visible phase, because m_last_interval holds the
		// previous frame's value until the assignment after this check. With m_interval 0.5 this
		// fires at t = 1.
		bool passed_interval_peaked = ((m_is_pulsing && m_last_interval) && !now_visible_interval);
		if (duration_passed || passed_interval_peaked) {
			hide(false);
			disable();
		}
		m_last_interval = now_visible_interval;
	}
}
