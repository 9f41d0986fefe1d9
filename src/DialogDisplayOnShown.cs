/*
 * Activates the dialog object and everything below it when the dialog is shown, and deactivates
 * them when hiding starts. Every other lifecycle callback does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class DialogDisplayOnShown : MonoBehaviour, IDialogCallbacks {
	
	/// <summary>
	/// DialogManager raises on_shown right after on_enable and on_showing, so the object becomes
	/// active at the end of the show sequence.
	/// </summary>
	void IDialogCallbacks.on_shown() {
		set_visibility(true);
	}

	void IDialogCallbacks.on_hiding() {
		set_visibility(false);
	}

	void IDialogCallbacks.on_parameters(Dictionary<DialogParamType, object> param_list) {}
	void IDialogCallbacks.on_create() {}
	void IDialogCallbacks.on_destroy() {}
	void IDialogCallbacks.on_enable() {}
	void IDialogCallbacks.on_disable() {}
	void IDialogCallbacks.on_showing() {}
	void IDialogCallbacks.on_covering() {}
	void IDialogCallbacks.on_covered() {}
	void IDialogCallbacks.on_uncovering() {}
	void IDialogCallbacks.on_uncovered() {}
	void IDialogCallbacks.on_hidden() {}
	
	private void set_visibility(bool is_visible) {
		UnityHelper.set_active_and_propagate_to_children(gameObject, is_visible, true);
	}
}
