/*
 * Keeps the stack of open dialogs and drives their lifecycle. A dialog is opened by instantiating
 * a prefab, given directly or found through a loader, a resource path, a prompt, a state or a
 * queue. show_dialog_object enables it, applies stored parameters, covers the dialog below and
 * raises on_enable, on_showing and on_shown. hide_dialog_object raises the hiding callbacks, drops
 * every per-object record, destroys the object and opens the next dialog of its queue. init must
 * run before any other member, because it creates every per-instance collection. The static
 * reference collections are shared by all instances.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class DialogManager : MonoBehaviour, ICallbackRegistry {
	public enum ClosedDialog {
		None,
		LastRemaining,
		Tutorial,
		Other,
	}

	/// <summary>
	/// enable_dialog sets each dialog's local z to this times the list count after adding it, so
	/// the first dialog sits at -50 and the third at -150.
	/// </summary>
	private const float DIALOG_Z_SEPARATION = -50.0f;

	// A dialog prefab shown for a prompt type (see show and is_showing).
	[System.Serializable]
	public class PromptDialogPrefab {
		public PromptTypes prompt;
		public GameObject dialog_prefab;
	}

	// A dialog prefab shown when the game enters a state (see display_dialog).
	[System.Serializable]
	public class StateDialogPrefab {
		public ScreenType state;
		public GameObject dialog_prefab;
	}

	// The awardables listed on the confirmation screen of a buy-and-get bonus item.
	[System.Serializable]
	public class BonusItemAwardables {
		public string bonus_item_identifier;
		public string[] awardables;
	}

	[SerializeField] private PromptDialogPrefab[] m_prompt_dialog_prefabs = new PromptDialogPrefab[0];
	[SerializeField] private StateDialogPrefab[] m_state_dialog_prefabs = new StateDialogPrefab[0];
	[SerializeField] private BonusItemAwardables[] m_bonus_item_awardables = new BonusItemAwardables[0];
	[SerializeField] private GameObject m_menu_dialog_prefab;

	/// <summary>
	/// Stored by open_dialog and add_new_dialog_to_hide, applied in show_dialog_object, and removed
	/// in hide_dialog_object.
	/// </summary>
	private Dictionary<GameObject, Dictionary<DialogParamType, object>> m_dialog_parameters;
	/// <summary>
	/// How each open dialog was opened. has_dialog_type searches it by enum name.
	/// </summary>
	private Dictionary<GameObject, ClosedDialog> m_dialog_closed_types;
	private Dictionary<GameObject, INamedValueRegistry> m_dialog_named_values;
	/// <summary>
	/// The dialog opened for each prompt. The entry is removed when that dialog is hidden, so show
	/// can open it again.
	/// </summary>
	private Dictionary<PromptTypes, GameObject> m_prompt_dialogs;
	/// <summary>
	/// An action run once when its dialog is hidden, then removed.
	/// </summary>
	private Dictionary<GameObject, System.Action> m_on_hidden_callbacks;
	private DialogQueue m_dialog_queue;
	private ScreenResourceLoadDispatcher m_dispatcher;

	/// <summary>
	/// Static, so shared by every DialogManager. Entries here and in the next map are removed when
	/// the referenced dialog raises on_destroy_event.
	/// </summary>
	private static List<Transform> s_dialog_references = new List<Transform>();
	private static Dictionary<Transform, ScreenType> s_dialog_reference_screens = new Dictionary<Transform, ScreenType>();
	private static Dictionary<ScreenType, Transform> s_screen_references = new Dictionary<ScreenType, Transform>();

	/// <summary>
	/// Open dialogs in opening order. The last entry is the top dialog: show_dialog_object covers
	/// it when another dialog opens, and start_close_animation uncovers the new last one after a
	/// close.
	/// </summary>
	private List<DialogBase> m_dialog_list;

	private CallbackRegistry m_callbacks;

	void ICallbackRegistry.register_callback(string name, CallbackRegistryDelegate callback) {
		m_callbacks.register_callback(name, callback);
	}

	bool ICallbackRegistry.call(string name, int index, GameObject game_object) {
		return m_callbacks.call(name, index, game_object);
	}

	public void open_from_object(GameObject dialog_object) {
		start_open_animation(dialog_object);
	}

	/// <summary>
	/// Sends on_parameters first to the callbacks on the dialog's own object, then to those on its
	/// descendants only. Except drops the root's components, so none is called twice. A dialog
	/// missing from m_dialog_list only logs an error.
	/// </summary>
	public void apply_parameters(GameObject dialog_object, Dictionary<DialogParamType, object> param_list) {
		foreach (var dialog_base in m_dialog_list) {
			if (dialog_base.gameObject != dialog_object) {
				continue;
			}
			foreach (var callback in dialog_base.GetComponents<IDialogCallbacks>()) {
				callback.on_parameters(param_list);
			}
			foreach (var callback in dialog_base.GetComponentsInChildren<IDialogCallbacks>().Except(dialog_base.GetComponents<IDialogCallbacks>())) {
				callback.on_parameters(param_list);
			}
			return;
		}

		DebugDispatch.log_error_format("Failed to find dialog '{0}' to apply parameters to.", dialog_object.name);
		return;
	}

	/// <summary>
	/// Returns early for an object without DialogBase, for a dialog already listed, and for a
	/// unique dialog whose name matches another open dialog. A rejected object is left as it is.
	/// </summary>
	public void enable_dialog(GameObject dialog_game_object) {
		var dialog_base = dialog_game_object.GetComponent<DialogBase>();
		if (dialog_base == null) {
			DebugDispatch.log_error("Dialog callback is missing ng dialog base");
			return;
		}
		
		if (m_dialog_list.Contains(dialog_base)) {
			return;
		}

		if (dialog_base.IsUnique) {
			// Scans every DialogBase in the scene, not only the ones in m_dialog_list.
			var dialogs = GameObject.FindSceneObjectsOfType(typeof(DialogBase));
			foreach (DialogBase possible_duplicate in dialogs) {
				var possible_duplicate_name = possible_duplicate.name;
				if ((dialog_base.gameObject != possible_duplicate.gameObject) &&
				    (possible_duplicate_name == dialog_base.gameObject.name) &&
				    (possible_duplicate.GetComponent<DialogBase>().is_open)) {
					return;
				}
			}
		}

		// Order matters. The callback list is cached and the extra prefabs are created before
		// on_create runs, and set_depth reads the list count before Add, so the first dialog gets
		// layer 1.
		dialog_base.cache_callback_list();
		m_callbacks.trigger_callback("on_dialog_created", this, null);
		dialog_base.instantiate_additional_prefabs();
		set_depth(dialog_base);
		foreach (var callback in dialog_base.GetComponents<IDialogCallbacks>()) {
			callback.on_create();
		}
		foreach (var callback in dialog_base.GetComponentsInChildren<IDialogCallbacks>().Except(dialog_base.GetComponents<IDialogCallbacks>())) {
			callback.on_create();
		}

		// shutdown later raises this listener, which sends on_destroy to the same callbacks and
		// then unsubscribes itself.
		dialog_base.on_destroy_event += on_destroy_dialog_listener;
		m_dialog_list.Add(dialog_base);

		var origin = dialog_base.gameObject.transform.localPosition;
		// z is set after Add, so with two dialogs already listed the new one gets 3 * -50 = -150.
		origin.z = DIALOG_Z_SEPARATION * m_dialog_list.Count;
		dialog_base.gameObject.transform.localPosition = origin;
	}

	/// <summary>
	/// Only listed dialogs close. A covered dialog is skipped without a message, so in practice
	/// only the top dialog, or one left uncovered, can close.
	/// </summary>
	public void close(GameObject dialog_object) {
		DialogBase dialog_base = null;
		foreach (var dialog in m_dialog_list) {
			if (dialog.gameObject == dialog_object) {
				dialog_base = dialog;
				break;
			}
		}

		if (dialog_base == null) {
			DebugDispatch.log_error("Dialog close callback is missing ng dialog base");
			return;
		}
		
		if (dialog_base.is_covered) {
			return;
		}
		
		start_close_animation(dialog_object);
	}
	
	public void close_all_dialogs() {
		// Runs from the end because hide_dialog_object removes each entry from the list. No
		// uncovering runs, since every dialog goes.
		for (var i = m_dialog_list.Count-1; i >= 0; --i) {
			start_close_all_animation(i, m_dialog_list[i].gameObject);
		}
	}

	/// <summary>
	/// Unsubscribes first, so a second shutdown of the same dialog does not repeat the destroy
	/// callbacks or events.
	/// </summary>
	private void on_destroy_dialog_listener(DialogBase dialog_base) {
		dialog_base.on_destroy_event -= on_destroy_dialog_listener;
		foreach (var callback in dialog_base.GetComponents<IDialogCallbacks>()) {
			callback.on_destroy();
		}
		foreach (var callback in dialog_base.GetComponentsInChildren<IDialogCallbacks>().Except(dialog_base.GetComponents<IDialogCallbacks>())) {
			callback.on_destroy();
		}
		m_callbacks.trigger_callback ("on_dialog_destroyed", this, new CallbackRegistryParam<DialogBase>(dialog_base));
		// Back-stop dialogs also raise on_backstop_destroyed, after on_dialog_destroyed.
		if (dialog_base.IsBackStop) {
			m_callbacks.trigger_callback("on_backstop_destroyed", this, new CallbackRegistryParam<DialogBase>(dialog_base));
		}
	}

	public void init(Sound sound, State state) {
		m_dialog_list = new List<DialogBase>();
		m_callbacks = new CallbackRegistry(this, CallbackRegistry.NameCreationRules.CALLBACK_NAMING_CONVENTION_DEFAULT);
		m_dialog_parameters = new Dictionary<GameObject, Dictionary<DialogParamType, object>>();
		m_dialog_closed_types = new Dictionary<GameObject, ClosedDialog>();
		m_dialog_named_values = new Dictionary<GameObject, INamedValueRegistry>();
		m_prompt_dialogs = new Dictionary<PromptTypes, GameObject>();
		m_on_hidden_callbacks = new Dictionary<GameObject, System.Action>();
		m_dialog_queue = new DialogQueue();
		m_dispatcher = new ScreenResourceLoadDispatcher();
	}

	private void open_dialog_listener(int index, GameObject prefab_object) {
		open_from_object(prefab_object);
	}

	private void close_dialog_listener(int index, GameObject dialog_object) {
		// The clicked object lies in the dialog it closes.
		while (dialog_object.GetComponent<DialogBase>() == null && dialog_object.transform.parent != null) {
			dialog_object = dialog_object.transform.parent.gameObject;
		}
		close(dialog_object);
	}

	private void close_all_dialogs_listener(int index, GameObject dialog_object) {
		close_all_dialogs();
	}

	public void close_up_to_dialog(string dialog_name) {
		// From the top down, as a covered dialog does not close: each one closed uncovers the one below it
		for (var i = m_dialog_list.Count-1; i >= 0; --i) {
			var dialog = m_dialog_list[i];
			// Stops at the first dialog from the top named dialog_name; it and every dialog below
			// it stay open. With no match, every dialog is passed to close.
			if(dialog.name == dialog_name) {
				break;
			}

			close(dialog.gameObject);
		}
	}

	// The references of the dialogs loaded by the screen resource loader.
	public List<Transform> DatDialogReferences {
		get { return s_dialog_references; }
	}

	// Reaches the listeners of the screen loads.
	public ScreenResourceLoadDispatcher Dispatcher {
		get { return m_dispatcher; }
	}

	/// <summary>
	/// Records a dialog loaded for a screen. A null dialog_base is looked up on the transform, and
	/// only a dialog with a DialogBase has its entries removed again on destroy.
	/// </summary>
	public static void initialize_dialog_reference(Transform dialog_transform, DialogBase dialog_base, ScreenType screen) {
		if (dialog_base == null) {
			dialog_base = dialog_transform.GetComponent<DialogBase>();
		}

		s_dialog_references.Add(dialog_transform);
		s_dialog_reference_screens[dialog_transform] = screen;

		if (dialog_base != null) {
			// The lambda captures dialog_transform and removes it from both static collections
			// when the dialog raises on_destroy_event.
			dialog_base.on_destroy_event += (destroyed_dialog) => {
				s_dialog_references.Remove(dialog_transform);
				s_dialog_reference_screens.Remove(dialog_transform);
			};
		}

		return;
	}

	public static void initialize_dialog_reference_for_non_dialog(Transform screen_transform, ScreenType screen) {
		// Indexer assignment, so a later transform for the same screen type replaces the earlier
		// one.
		s_screen_references[screen] = screen_transform;

		return;
	}

	// Instantiates a dialog prefab, keeps its parameters and shows it on top of the others.
	public GameObject open_dialog(GameObject dialog_prefab, ClosedDialog closed_dialog, Dictionary<DialogParamType, object> param_list) {
		GameObject dialog_object = (GameObject)Instantiate(dialog_prefab);
		// Keeps the prefab's name instead of the "(Clone)" suffix Instantiate adds. The unique
		// check, close_up_to_dialog and force_display_dialog_for_menu all compare names.
		dialog_object.name = dialog_prefab.name;
		dialog_object.transform.parent = transform;
		dialog_object.transform.localScale = Vector3.one;

		// Stored before show_dialog_object, which reads the parameters back by object.
		m_dialog_closed_types[dialog_object] = closed_dialog;
		m_dialog_parameters[dialog_object] = param_list;

		show_dialog_object(dialog_object);

		return dialog_object;
	}

	public GameObject open_dialog(GameObject dialog_prefab, ClosedDialog closed_dialog) {
		return open_dialog(dialog_prefab, closed_dialog, new Dictionary<DialogParamType, object>());
	}

	// Opens the dialog that the loader hands over.
	public GameObject open_dialog(ResourceLoader resource_loader, ClosedDialog closed_dialog) {
		// Set only if LoadResource runs the callback before returning. Otherwise this method
		// returns null and the dialog opens when the load completes.
		GameObject dialog_object = null;
		resource_loader.LoadResource((resource_object) => {
			dialog_object = open_dialog(resource_object, closed_dialog);
		});

		return dialog_object;
	}

	// Opens the dialog prefab of the given resource path.
	public GameObject open_dialog(string dialog_name) {
		// Resources.Load gives null for a missing path, and as GameObject gives null for an asset
		// of another type. Either case logs an error and returns null.
		GameObject dialog_prefab = Resources.Load(dialog_name) as GameObject;
		if (dialog_prefab == null) {
			Debug.LogError("Failed to find dialog '" + dialog_name + "' to open.");
			return null;
		}

		return open_dialog(dialog_prefab, ClosedDialog.Other);
	}

	// Puts an instantiated dialog in front; the dialogs below it are covered when hide_others is set.
	public void add_new_dialog_to_hide(GameObject dialog_object, bool hide_others, System.Action on_hidden, Dictionary<DialogParamType, object> param_list) {
		// The object must already be instantiated. It is recorded as ClosedDialog.Other with the
		// given parameters.
		m_dialog_closed_types[dialog_object] = ClosedDialog.Other;
		m_dialog_parameters[dialog_object] = param_list;
		if (on_hidden != null) {
			m_on_hidden_callbacks[dialog_object] = on_hidden;
		}

		if (hide_others) {
			// cover_dialog skips dialogs that are already covered, so each one gets its covering
			// callbacks once.
			foreach (var dialog in m_dialog_list) {
				cover_dialog(dialog);
			}
		}

		show_dialog_object(dialog_object);

		return;
	}

	public Dictionary<DialogParamType, object> get_dialog_parameters(GameObject dialog_object) {
		Dictionary<DialogParamType, object> param_list;
		// Null when nothing is stored for the object, for example after hide_dialog_object removed
		// its entry.
		if (m_dialog_parameters.TryGetValue(dialog_object, out param_list)) {
			return param_list;
		}

		return null;
	}

	// True while a dialog opened as the given type ("Tutorial", "Other"...) is open.
	public bool has_dialog_type(string dialog_type) {
		foreach (var pair in m_dialog_closed_types) {
			// Compares the enum's name, so "Tutorial" matches ClosedDialog.Tutorial. Under Unity
			// equality a destroyed key compares equal to null and is skipped.
			if (pair.Key != null && pair.Value.ToString() == dialog_type) {
				return true;
			}
		}

		return false;
	}

	public bool is_showing(PromptTypes prompt) {
		GameObject dialog_object;
		// A destroyed dialog compares equal to null under Unity equality, so it no longer counts
		// as showing.
		return m_prompt_dialogs.TryGetValue(prompt, out dialog_object) && dialog_object != null;
	}

	// Opens the dialog set for the prompt, once.
	public void show(PromptTypes prompt) {
		if (is_showing(prompt)) {
			return;
		}

		// Only the first entry for the prompt opens. If no entry matches, an error is logged.
		foreach (var prompt_dialog in m_prompt_dialog_prefabs) {
			if (prompt_dialog.prompt == prompt) {
				m_prompt_dialogs[prompt] = open_dialog(prompt_dialog.dialog_prefab, ClosedDialog.Other);
				return;
			}
		}

		Debug.LogError("No dialog is set for the prompt " + prompt);

		return;
	}

	// Queues a dialog; the dialogs of one queue are shown one after the other.
	public void show_dialog(GameObject dialog_prefab, INamedValueRegistry named_values, DialogQueue.Queue queue) {
		// Enqueues first, then tries to show. If the queue already has a dialog showing, the new
		// entry waits until hide_dialog_object releases that one.
		m_dialog_queue.enqueue(queue, dialog_prefab, named_values);
		show_next_queued_dialog(queue);

		return;
	}

	private void show_next_queued_dialog(DialogQueue.Queue queue) {
		// At most one dialog per queue is shown at a time.
		if (m_dialog_queue.is_showing(queue)) {
			return;
		}

		DialogQueue.Entry entry = m_dialog_queue.dequeue(queue);
		if (entry == null) {
			return;
		}

		GameObject dialog_object = open_dialog(entry.dialog_prefab, ClosedDialog.Other);
		m_dialog_named_values[dialog_object] = entry.named_values;
		// Marks the queue busy with this object. The release call in hide_dialog_object frees the
		// queue and opens the next entry.
		m_dialog_queue.set_showing(queue, dialog_object);

		return;
	}

	// Opens the dialog set for the state the game is in.
	public void display_dialog(ScreenType state) {
		// Every matching entry with a prefab opens, so two entries for one state open two dialogs.
		foreach (var state_dialog in m_state_dialog_prefabs) {
			if (state_dialog.state == state && state_dialog.dialog_prefab != null) {
				open_dialog(state_dialog.dialog_prefab, ClosedDialog.Other);
			}
		}

		return;
	}

	// Brings the menu dialog back up, closing the one already open.
	public void force_display_dialog_for_menu() {
		// Closes every listed copy of the menu dialog by name, from the top down and without
		// uncovering, then opens a fresh one.
		for (var i = m_dialog_list.Count - 1; i >= 0; --i) {
			if (m_dialog_list[i].name == m_menu_dialog_prefab.name) {
				start_close_all_animation(i, m_dialog_list[i].gameObject);
			}
		}

		open_dialog(m_menu_dialog_prefab, ClosedDialog.Other);

		return;
	}

	/// <summary>
	/// Returns the first matching entry's list; an unknown identifier gives an empty array.
	/// </summary>
	public string[] get_awardables_for_bonus_item(string bonus_item_identifier) {
		foreach (var bonus_item in m_bonus_item_awardables) {
			if (bonus_item.bonus_item_identifier == bonus_item_identifier) {
				return bonus_item.awardables;
			}
		}

		return new string[0];
	}

	// Buys the bonus item through the bonus items manager, which reports the purchase.
	public void purchase_button_pressed(int amount_in_cents, string bonus_item_identifier, string cost_text, System.Action<string> on_purchased) {
		BonusItemsManager bonus_items_manager = GameObject.FindObjectOfType<BonusItemsManager>();
		// Without a bonus items manager, nothing is spent.
		if (bonus_items_manager == null) {
			Debug.LogError("No bonus items manager to buy '" + bonus_item_identifier + "' for " + cost_text);
			return;
		}

		// Bonus items are paid in dozer dollars.
		DozerDollarManager.instance.spend_dozer_dollars(new Currency(amount_in_cents).get_amount(), DozerDollarManager.SpendType.ActivateBonusItem, bonus_item_identifier);
		bonus_items_manager.purchase_bonus_item(bonus_item_identifier, on_purchased);

		return;
	}

	private void start_open_animation(GameObject dialog_prefab) {
		open_dialog(dialog_prefab, ClosedDialog.Other);

		return;
	}

	// Enables the dialog, hands it its parameters, covers the one below and shows it.
	private void show_dialog_object(GameObject dialog_object) {
		// Read before enable_dialog adds the new dialog, so it is the dialog that was on top
		// before.
		DialogBase previous_dialog = (m_dialog_list.Count > 0 ? m_dialog_list[m_dialog_list.Count - 1] : null);

		dialog_object.SetActive(true);
		var dialog_base = dialog_object.GetComponent<DialogBase>();
		// An object without DialogBase is still activated, but it gets no list entry and no
		// callbacks.
		if (dialog_base != null && !m_dialog_list.Contains(dialog_base)) {
			enable_dialog(dialog_object);
		}

		Dictionary<DialogParamType, object> param_list = get_dialog_parameters(dialog_object);
		if (param_list != null) {
			apply_parameters(dialog_object, param_list);
		}

		// Covering is skipped when the new dialog was already the top one.
		if (previous_dialog != null && previous_dialog != dialog_base) {
			cover_dialog(previous_dialog);
		}

		if (dialog_base != null) {
			dialog_base.is_open = true;
			// on_enable, on_showing and on_shown run back to back in the same frame, after the
			// parameters have been applied.
			call_dialog_callbacks(dialog_base, (callback) => callback.on_enable());
			call_dialog_callbacks(dialog_base, (callback) => callback.on_showing());
			call_dialog_callbacks(dialog_base, (callback) => callback.on_shown());
		}

		return;
	}

	/// <summary>
	/// Runs after hide_dialog_object has removed the closed dialog, so the dialog uncovered is the
	/// new top one.
	/// </summary>
	private void start_close_animation(GameObject dialog_object) {
		hide_dialog_object(dialog_object);

		if (m_dialog_list.Count > 0) {
			uncover_dialog(m_dialog_list[m_dialog_list.Count - 1]);
		}

		return;
	}

	private void start_close_all_animation(int index, GameObject dialog_object) {
		hide_dialog_object(dialog_object);

		return;
	}

	// Hides the dialog, drops what was kept for it, destroys it and shows the next queued one.
	private void hide_dialog_object(GameObject dialog_object) {
		// The callbacks run and the dialog leaves the list before shutdown raises
		// on_destroy_event, so destroy listeners see it already removed.
		var dialog_base = dialog_object.GetComponent<DialogBase>();
		if (dialog_base != null) {
			call_dialog_callbacks(dialog_base, (callback) => callback.on_hiding());
			call_dialog_callbacks(dialog_base, (callback) => callback.on_hidden());
			call_dialog_callbacks(dialog_base, (callback) => callback.on_disable());
			dialog_base.is_open = false;
			m_dialog_list.Remove(dialog_base);
			dialog_base.shutdown();
		}

		System.Action on_hidden;
		// Removed before it runs, so the action runs at most once per object.
		if (m_on_hidden_callbacks.TryGetValue(dialog_object, out on_hidden)) {
			m_on_hidden_callbacks.Remove(dialog_object);
			on_hidden();
		}

		m_dialog_parameters.Remove(dialog_object);
		m_dialog_closed_types.Remove(dialog_object);
		m_dialog_named_values.Remove(dialog_object);

		// The keys are copied so entries can be removed during the loop. Every prompt mapped to
		// this object is cleared.
		var prompts = new List<PromptTypes>(m_prompt_dialogs.Keys);
		foreach (var prompt in prompts) {
			if (m_prompt_dialogs[prompt] == dialog_object) {
				m_prompt_dialogs.Remove(prompt);
			}
		}

		DialogQueue.Queue queue;
		// The queue is freed before Destroy, and its next entry opens after it, so that entry
		// becomes the new top dialog.
		bool was_queued = m_dialog_queue.release(dialog_object, out queue);

		// Destroy takes effect at the end of the frame, so the object still exists while the next
		// queued dialog opens.
		Destroy(dialog_object);

		if (was_queued) {
			show_next_queued_dialog(queue);
		}

		return;
	}

	private void cover_dialog(DialogBase dialog_base) {
		// Calling this again on a covered dialog sends no second on_covering or on_covered.
		if (dialog_base.is_covered) {
			return;
		}

		call_dialog_callbacks(dialog_base, (callback) => callback.on_covering());
		call_dialog_callbacks(dialog_base, (callback) => callback.on_covered());
		dialog_base.is_covered = true;

		return;
	}

	private void uncover_dialog(DialogBase dialog_base) {
		if (!dialog_base.is_covered) {
			return;
		}

		call_dialog_callbacks(dialog_base, (callback) => callback.on_uncovering());
		call_dialog_callbacks(dialog_base, (callback) => callback.on_uncovered());
		dialog_base.is_covered = false;

		return;
	}

	// The layer of a dialog is its place in the list of open dialogs.
	private void set_depth(DialogBase dialog_base) {
		// One more than the count before the dialog is added, so the first dialog gets 1 and the
		// third gets 3.
		dialog_base.LayerIndex = (uint)(m_dialog_list.Count + 1);

		return;
	}

	private void call_dialog_callbacks(DialogBase dialog_base, System.Action<IDialogCallbacks> action) {
		// GetComponentsInChildren includes the root's own components, so the root and each active
		// descendant get the action once. Inactive children are skipped.
		foreach (var callback in dialog_base.GetComponentsInChildren<IDialogCallbacks>()) {
			action(callback);
		}

		return;
	}
}
