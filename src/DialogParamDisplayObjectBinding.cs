/*
 * Shows a copy of the GameObject passed in a dialog parameter as a child of this object, and
 * replaces that copy when a different object arrives.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public class DialogParamDisplayObjectBinding : MonoBehaviour, IDialogCallbacks {
	[SerializeField] private DialogParamType m_parameter;
	private GameObject m_object_prefab;

	void IDialogCallbacks.on_parameters(Dictionary<DialogParamType, object> param_list) {
		GameObject game_object = null;
		if (param_list.ContainsKey(m_parameter)) {
			// A missing key, or a value that is not a GameObject, gives null, which keeps the
			// current copy.
			game_object = param_list[m_parameter] as GameObject;
		}
		load_display_gameobject(game_object);
	}
	void IDialogCallbacks.on_create() {}
	void IDialogCallbacks.on_destroy() {}
	void IDialogCallbacks.on_enable() {}
	void IDialogCallbacks.on_disable() {}
	void IDialogCallbacks.on_showing() {}
	void IDialogCallbacks.on_shown() {}
	void IDialogCallbacks.on_covering() {}
	void IDialogCallbacks.on_covered() {}
	void IDialogCallbacks.on_uncovering() {}
	void IDialogCallbacks.on_uncovered() {}
	void IDialogCallbacks.on_hiding() {}
	void IDialogCallbacks.on_hidden() {}

	[Conditional("UNITY_EDITOR")]
	private void validity_checks() {
	}

	void Awake() {
		load_display_gameobject(null);
	}

	private void load_display_gameobject(GameObject game_object) {
		// The first non-null object is stored and copied, and null never clears it. The same
		// object arriving again is ignored. A different object destroys every child of this
		// transform, not only the earlier copy, and is then copied.
		if (m_object_prefab == null) {
			m_object_prefab = game_object;
		} else if (game_object == null) {
			return;
		} else {
			if (m_object_prefab == game_object) {
				return;
			}
			// Destroy the prefab object
			foreach (Transform child in transform) {
				Destroy(child.gameObject);
			}
			m_object_prefab = game_object;
		}

		if (m_object_prefab == null) {
			return;
		}

		var instantiated_game_object = (GameObject)Instantiate(m_object_prefab);
		var instantiated_game_object_transform = instantiated_game_object.transform;

		instantiated_game_object_transform.position = transform.position;
		instantiated_game_object_transform.rotation = transform.rotation;
		// Position and rotation are set before parenting, and setting the parent keeps the world
		// pose, so the copy sits exactly on this object.
		instantiated_game_object_transform.parent = transform;
	}
}
