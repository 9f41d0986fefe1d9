/*
 * Registers its object with the shared dialog manager at Start and on every enable. Until
 * set_handlers supplies a manager, both calls do nothing.
 */
using UnityEngine;

public class DialogInitOnEnable : MonoBehaviour {
	private static DialogManager s_dialog_manager = null;

	public static void set_handlers(DialogManager dialog_manager) {
		s_dialog_manager = dialog_manager;
	}
	
	void Start() {
		if (s_dialog_manager == null) {
			return;
		}
		s_dialog_manager.enable_dialog(gameObject);
	}
	
	void OnEnable() {
		if (s_dialog_manager == null) {
			return;
		}
		s_dialog_manager.enable_dialog(gameObject);
	}
}
