/*
 * Writes a dialog parameter, between a fixed prefix and postfix, into the UILabel or TextMesh on
 * the same object whenever the dialog receives parameters.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public class DialogParamTextBinding : MonoBehaviour, IDialogCallbacks {
	[SerializeField] private DialogParamType m_parameter;
	[SerializeField] private string m_prefix;
	[SerializeField] private string m_postfix;
	private string m_parameter_value;

	private UILabel m_cached_ui_label;
	private TextMesh m_cached_text_mesh;

	void IDialogCallbacks.on_parameters(Dictionary<DialogParamType, object> param_list) {
		if (param_list.ContainsKey(m_parameter)) {
			// Any value type is shown through ToString. A missing key clears the value, but the
			// text is still rewritten with the prefix and postfix.
			m_parameter_value = param_list[m_parameter].ToString();
		} else {
			m_parameter_value = "";
		}
		set_text();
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
		if (GetComponent<UILabel>() == null && GetComponent<TextMesh>() == null) {
			DebugDispatch.log_error_format("ERROR: '{0}' does not have either a UILabel or TextMesh component. Attach one to the gameobject to fix this issue.", gameObject.name);
		}
	}

	void Awake() {
		m_cached_ui_label = GetComponent<UILabel>();
		if (m_cached_ui_label == null) {
			m_cached_text_mesh = GetComponent<TextMesh>();
		} else {
			// The assignment inside the test also caches the TextMesh, but set_text uses the label
			// whenever one exists.
			if ((m_cached_text_mesh = GetComponent<TextMesh>()) != null) {
				DebugDispatch.log_error_format("Error: Game object '{0}' cannot have both a UILabel and TextMesh script. Right clock on the game object and delete one of the components.", gameObject.name);
			}
		}
	}

	private void set_text() {
		if (m_cached_ui_label != null) {
			// The label gets spaces around the value and the mesh does not: prefix "x", value 5
			// and postfix "y" give "x 5 y" on a label and "x5y" on a mesh.
			m_cached_ui_label.text = m_prefix + " " + m_parameter_value + " " + m_postfix;
		} else {
			m_cached_text_mesh.text = m_prefix + m_parameter_value + m_postfix;
		}
	}
}
