/*
 * Fades a dialog's UIPanel alpha in when the dialog is enabled and out when it starts hiding,
 * optionally does the same on covering and uncovering, and manages a darkened background.
 * on_parameters, which DialogManager sends before on_enable, creates that background for back-stop
 * dialogs and shifts the depths of the child panels. Each fade is a smoothstep coroutine over
 * m_transtion_duration, or over half of it for covering and uncovering. The call_on_* helpers
 * reset the mode to Invalid when a phase ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DialogTransition : MonoBehaviour, IDialogCallbacks {
	private const float DARKENED_BACKGROUND_Z_SEPARATION = 10.0f;
	private const float MIN_SCALE = 0.01f;

	private enum TransitionType {
		Scale,
		None,
	}

	private enum TransitionMode {
		Invalid,
		Showing,
		Hiding,
		Covering,
		Uncovering,
	}

	[SerializeField] private TransitionType m_transition_type;
	/// <summary>
	/// Seconds for a show or hide fade; covering and uncovering fades use half.
	/// </summary>
	[SerializeField] private float m_transtion_duration = 0.5f;
	/// <summary>
	/// When set, covering and uncovering start fades, and on_covered and on_uncovered do nothing.
	/// When clear, those two callbacks end the phase at once.
	/// </summary>
	[SerializeField] private bool m_animate_covering;
	[SerializeField] private GameObject m_darkened_background_prefab;
	GameObject m_darkened_background_object;
	private DialogBase m_dialog_base;
	private bool m_is_hidden;
	private bool m_is_animating;
	private bool m_is_hide_transition;
	private TransitionMode m_transition_mode;

	private Transform m_cached_transform;

	void IDialogCallbacks.on_create() {
		var panel = GetComponent<UIPanel>();
		if(panel != null) {
			panel.alpha = 0.0f;
		}
		m_transition_mode = TransitionMode.Invalid;
		m_is_animating = false;
		m_is_hidden = false;
	}

	void IDialogCallbacks.on_enable() {
		var panel = GetComponent<UIPanel>();
		if(panel != null) {
			panel.alpha = 1.0f;
		}
		if (m_is_hidden == false) {
			m_transition_mode = TransitionMode.Showing;
			// The mode is set before start_scale_animation, which takes the fade direction from
			// m_transition_mode; Showing fades from 0 to 1.
			start_scale_animation(m_transition_mode);
		}
	}

	void IDialogCallbacks.on_destroy() {
		if (m_darkened_background_object != null) {
			Destroy(m_darkened_background_object);
		}
		if (m_is_hidden || !m_animate_covering) {
			call_on_hidden();
		}
	}

	void IDialogCallbacks.on_parameters(Dictionary<DialogParamType, object> param_list) {
		if (param_list.ContainsKey(DialogParamType.TransitionType)) {
			// The value must be a bool, or the unboxing cast throws. Without the key the previous
			// value stays, which is false at first. A true value skips all of the setup below.
			m_is_hide_transition = (bool)param_list[DialogParamType.TransitionType];
		}
		if (!m_is_hide_transition) {
			// Non singleton dialogs must display to the UI if they will 
			// ever "show" some of their child dialogs.
			var ngui_utils = GameObject.Find("NGUI");
			// Without an object named NGUI and its child Camera, the background and depth setup is
			// skipped entirely.
			if (ngui_utils == null) {
				return;
			}
			var ui_camera_object = GameObject.Find("NGUI/Camera");
			if (ui_camera_object == null) {
				return;
			}
			var ui_camera = ui_camera_object.camera;
			m_cached_transform = gameObject.transform;

			var dialog_base = GetComponent<DialogBase>();
			uint dialog_layer_index = dialog_base.LayerIndex;
			// For a back-stop, every panel gains one depth, including a panel inside the new
			// background, which is parented before the search. Other dialogs add their layer index
			// to each panel depth, so layer 3 turns depth 2 into 5.
			if (dialog_base.IsBackStop) {
				m_darkened_background_object = (GameObject)Instantiate(m_darkened_background_prefab);
				m_darkened_background_object.transform.parent = transform;
				
				var darkened_background = m_darkened_background_object.GetComponent<DarkenedBackground>();
				darkened_background.init(dialog_layer_index);

				var panels = GetComponentsInChildren<UIPanel>();
				foreach (var panel in panels) {
					panel.depth += 1;
				}
			} else {
				var panels = GetComponentsInChildren<UIPanel>();
				foreach (var panel in panels) {
					panel.depth += (int)dialog_layer_index;
				}
			}
		}
	}

	void IDialogCallbacks.on_disable() {}

	void IDialogCallbacks.on_hiding() {
		DebugDispatch.log("HIDING");
		m_transition_mode = TransitionMode.Hiding;
		start_scale_animation(m_transition_mode);
	}

	void Awake() {
		// Requires a DialogBase on the same object. DialogDisableCovering clears HasCovering in
		// its own Awake, so the final value depends on which Awake runs last.
		m_dialog_base = GetComponent<DialogBase>();
		m_dialog_base.HasShowing = true;
		m_dialog_base.HasHiding = true;
		m_dialog_base.HasCovering = true;
	}

	[System.Diagnostics.Conditional("UNITY_EDITOR")]
	private void validity_checks() {
		if (m_darkened_background_prefab == null) {
			DebugDispatch.log_error_format("Your 3D dialog game object is missing a darkened background under the TransitionType field. Either turn off on click to close or attach a DarkenedBackground prefab.");
		}
	}

	void IDialogCallbacks.on_showing() {}

	void IDialogCallbacks.on_shown() {
		DebugDispatch.log("shown");
		call_on_shown();
	}

	void IDialogCallbacks.on_covering() {
		if (m_animate_covering) {
			start_scale_animation(TransitionMode.Covering);
		}
	}

	void IDialogCallbacks.on_covered() {
		if (!m_animate_covering) {
			call_on_covered();
		}
	}

	void IDialogCallbacks.on_uncovering() {
		if (m_animate_covering) {
			start_scale_animation(TransitionMode.Uncovering);
		}
	}

	void IDialogCallbacks.on_uncovered() {
		if (!m_animate_covering) {
			call_on_uncovered();
		}
	}

	void IDialogCallbacks.on_hidden() {
		call_on_hidden();
	}

	private void set_darkened_background_active(bool is_active) {
		if (m_darkened_background_object != null) {
			var darkened_background_script = m_darkened_background_object.GetComponent<DarkenedBackground>();
			darkened_background_script.transition(is_active);
		}
	}

	private void start_scale_animation(TransitionMode transition_mode) {
		float start, end, diff;
		
		// The direction comes from the stored m_transition_mode, not from the argument: only
		// Hiding fades from 1 to 0, and any other stored mode fades from 0 to 1. The argument only
		// picks the full or half length.
		start = (m_transition_mode == TransitionMode.Hiding ? 1.0f : 0.0f);
		end = 1.0f - start;
		diff = end - start;
		switch (transition_mode)  {
		case TransitionMode.Showing:
			StartCoroutine(scale_animation(start, end, diff, 1.0f));
			break;
		case TransitionMode.Hiding:
			StartCoroutine(scale_animation(start, end, diff, 1.0f));
			break;
		case TransitionMode.Covering:
			StartCoroutine(scale_animation(start, end, diff, 0.5f));
			break;
		case TransitionMode.Uncovering:
			StartCoroutine(scale_animation(start, end, diff, 0.5f));
			break;
		}
	}

	private System.Collections.IEnumerator scale_animation(float start, float end, float diff, float ratio) {
		m_is_animating = true;
		float current = Time.time;
		float end_time = current + (m_transtion_duration*ratio);

		// Using the function SmoothStep http://en.wikipedia.org/wiki/Smoothstep
		float smoothstep_x;
		float next_scale = 0;
		while (current < end_time) {
			yield return null;
			current = Time.time;
			// x is the fraction of the length elapsed since the start: with length 0.5 and 0.25 s
			// gone, x = 0.5 and the alpha is start + diff * 0.5. On the last pass x can exceed 1,
			// but the value set after the loop overwrites it in the same frame.
			smoothstep_x = (current - end_time + (m_transtion_duration*ratio)) / (m_transtion_duration*ratio);
			next_scale = start + (diff * smoothstep_x * smoothstep_x * (3 - 2 * smoothstep_x));
			var panel = GetComponent<UIPanel>();
			if(panel != null) {
				panel.alpha = next_scale;
			}
		}
		// The mode is read when the loop ends. Hiding or Uncovering leaves alpha at MIN_SCALE
		// (0.01); any other mode leaves it at 1.
		next_scale = ((m_transition_mode == TransitionMode.Hiding || m_transition_mode==TransitionMode.Uncovering) ? MIN_SCALE : 1.0f);
		var last_panel = GetComponent<UIPanel>();
		if(last_panel != null) {
			last_panel.alpha = next_scale;
		}
		m_is_animating = false;
	}

	private void stop_scale_animation() {
		StopAllCoroutines();
	}
	
	private void call_base_dialog_on_finished() {
		if (m_transition_mode == TransitionMode.Hiding) {
			call_on_hidden();
		}
	}

	private void call_on_hidden() {
		// The shared darkened background is released only when the background found below is not
		// flagged as a duplicate.
		var darkened_background_object = GetComponentInChildren<DarkenedBackground>();
		if (darkened_background_object != null) {
			var darkened_background = darkened_background_object.GetComponent<DarkenedBackground>();
			if (darkened_background.is_duplicate == false) {
				GameState.game.set_darkened_background(false, darkened_background);
			}
		}
		m_is_animating = false;
		m_transition_mode = TransitionMode.Invalid;
	}

	private void call_on_shown() {
		if (m_transition_mode == TransitionMode.Showing) {
			// The background comes on only at the end of a show. on_shown arrives in the same
			// frame as on_enable, so this happens as the fade starts.
			set_darkened_background_active(true);
		}
		m_is_animating = false;
		m_transition_mode = TransitionMode.Invalid;
	}

	private void call_on_covered() {
		m_is_animating = false;
		m_transition_mode = TransitionMode.Invalid;
	}

	private void call_on_uncovered() {
		// Uncovering turns the background on whatever the stored mode is.
		set_darkened_background_active(true);
		m_is_animating = false;
		m_transition_mode = TransitionMode.Invalid;
	}
}
