using System.Collections.Generic;
using UnityEngine;

public partial class DialogManager : MonoBehaviour, ICallbackRegistry {
	public enum ClosedDialog {
		None,
		LastRemaining,
		Tutorial,
		Other,
	}

	private const float DIALOG_Z_SEPARATION = -50.0f;

	private List<DialogBase> m_dialog_list;

	private CallbackRegistry m_callbacks;

	void ICallbackRegistry.register_callback(string name, CallbackRegistryDelegate callback) {
		m_callbacks.register_callback(name, callback);
	}

	public void open_from_object(GameObject dialog_object) {
		start_open_animation(dialog_object);
	}

	public void apply_parameters(GameObject dialog_object, Dictionary<DialogParamType, object> param_list) {
		foreach (var dialog_base in m_dialog_list) {
			if (dialog_base.gameObject != dialog_object) {
				continue;
			}
			foreach (var callback in dialog_base.GetComponents<IDialogCallbacks>()) {
				callback.on_parameters(param_list);
			}
			foreach (var callback in dialog_base.GetComponentsInChildren<IDialogCallbacks>()) {
				callback.on_parameters(param_list);
			}
			return;
		}

		RSDebug.LogErrorFormat("Failed to find dialog '{0}' to apply parameters to.", dialog_object.name);
		return;
	}

	public void enable_dialog(GameObject dialog_game_object) {
		var dialog_base = dialog_game_object.GetComponent<DialogBase>();
		if (dialog_base == null) {
			RSDebug.LogError("Dialog callback is missing ng dialog base");
			return;
		}
		
		if (dialog_base.IsUnique) {
			var dialogs = GameObject.FindSceneObjectsOfType(typeof(DialogBase));
			foreach (var possible_duplicate in dialogs) {
				var possible_duplicate_name = possible_duplicate.name;
				if ((dialog_base.gameObject != possible_duplicate.gameObject) &&
				    (possible_duplicate_name == dialog_base.gameObject.name) &&
				    (possible_duplicate.GetComponent<DialogBase>().is_open)) {
					return;
				}
			}
		}

		dialog_base.cache_callback_list();
		m_callbacks.trigger_callback("on_dialog_created", this, null);
		dialog_base.instantiate_additional_prefabs();
		set_depth(dialog_base);
		foreach (var callback in dialog_base.GetComponents<IDialogCallbacks>()) {
			callback.on_create();
		}
		foreach (var callback in dialog_base.GetComponentsInChildren<IDialogCallbacks>()) {
			callback.on_create();
		}

		dialog_base.on_destroy_event += on_destroy_dialog_listener;
		m_dialog_list.Add(dialog_base);

		var origin = dialog_base.gameObject.transform.localPosition;
		origin.z = DIALOG_Z_SEPARATION * m_dialog_list.Count;
		dialog_base.gameObject.transform.localPosition = origin;
	}

	public void close(GameObject dialog_object) {
		DialogBase dialog_base = null;
		foreach (var dialog in m_dialog_list) {
			if (dialog.gameObject == dialog_object) {
				dialog_base = dialog;
				break;
			}
		}

		if (dialog_base == null) {
			RSDebug.LogError("Dialog close callback is missing ng dialog base");
			return;
		}
		
		if (dialog_base.is_covered) {
			return;
		}
		
		start_close_animation(dialog_object);
	}
	
	public void close_all_dialogs() {
		for (var i = m_dialog_list.Count-1; i >= 0; --i) {
			start_close_all_animation(i, m_dialog_list[i].gameObject);
		}
	}

	private void on_destroy_dialog_listener(DialogBase dialog_base) {
		dialog_base.on_destroy_event -= on_destroy_dialog_listener;
		foreach (var callback in dialog_base.GetComponents<IDialogCallbacks>()) {
			callback.on_destroy();
		}
		foreach (var callback in dialog_base.GetComponentsInChildren<IDialogCallbacks>()) {
			callback.on_destroy();
		}
		m_callbacks.trigger_callback ("on_dialog_destroyed", this, new CallbackRegistryParam<DialogBase>(dialog_base));
		if (dialog_base.IsBackStop) {
			m_callbacks.trigger_callback("on_backstop_destroyed", this, new CallbackRegistryParam<DialogBase>(dialog_base));
		}
	}

	public void init() {
		m_dialog_list = new List<DialogBase>();
	}

	private void open_dialog_listener(int index, GameObject prefab_object) {
		open_from_object(prefab_object);
	}

	private void close_dialog_listener(int index, GameObject dialog_object) {
		close(dialog_object);
	}

	private void close_all_dialogs_listener(int index, GameObject dialog_object) {
		close_all_dialogs();
	}

	public void close_up_to_dialog(string dialog_name) {
		foreach(var dialog in m_dialog_list) {
			if(dialog.name == dialog_name) {
				break;
			}

			close(dialog.gameObject);
		}
	}
}
