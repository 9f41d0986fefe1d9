/*
 * Opens a dialog through the shared dialog manager when this object is clicked. The dialog comes
 * from the direct prefab when no resource id is set, otherwise from the resource loaded by id.
 * Every click passes the same cached parameter dictionary.
 */
using System.Diagnostics;
using System.Collections.Generic;
using UnityEngine;

public class OnClickOpenDialog : MonoBehaviour, IDialogCallbacks {
	private static DialogManager s_dialog_manager = null;

	[SerializeField] private GameObject m_dialog_prefab;
	[SerializeField] private ResourceManager.ResourceId m_dialog_resource_id;
	[SerializeField] private DialogParamType m_parameter;
	private Dictionary<DialogParamType, object> m_cached_param_list;

	void IDialogCallbacks.on_parameters(Dictionary<DialogParamType, object> param_list) {
		// The parameter must be present, because a missing key makes the indexer throw. A value
		// that is not a bool logs an error and changes nothing.
		var value_is_local_path = param_list[m_parameter] as bool?;
		if (value_is_local_path == null) {
			DebugDispatch.log_error_format("Received bad parameter info from '{0}'.", name);
			return;
		}

		if (value_is_local_path == true) {
			// True stores this object's name under DialogString in the cached list, which later
			// clicks pass to the dialog they open.
			m_cached_param_list[DialogParamType.DialogString] = name;
		}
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

	void Awake() {
		validity_checks();

		m_cached_param_list = new Dictionary<DialogParamType, object>();
		// The cached list starts with the configured parameter set to false.
		m_cached_param_list[m_parameter] = false;
	}

	[Conditional("UNITY_EDITOR")]
	private void validity_checks() {
	}

	public static void init(DialogManager dialog_manager) {
		s_dialog_manager = dialog_manager;
	}

	public void OnClick() {
		// An Invalid id selects the direct prefab.
		if (m_dialog_resource_id == ResourceManager.ResourceId.Invalid) {
			s_dialog_manager.open_dialog(m_dialog_prefab, DialogManager.ClosedDialog.Other, m_cached_param_list);
		} else {
			var resource = ResourceManager.get_resource(m_dialog_resource_id);
			resource.LoadResource((resource_object) => {
				var dialog_object = s_dialog_manager.open_dialog(resource_object, DialogManager.ClosedDialog.Other, m_cached_param_list);
				// The opened dialog is renamed after the loaded resource.
				dialog_object.name = resource_object.name;
			});
		}
	}
}
