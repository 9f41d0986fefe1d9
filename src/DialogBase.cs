/*
 * Holds the per-dialog settings and state that DialogManager reads and writes: uniqueness,
 * back-stop, layer index, and the open and covered flags. When DialogManager enables the dialog it
 * calls cache_callback_list and instantiate_additional_prefabs. When it hides the dialog it calls
 * shutdown, which raises on_destroy_event so listeners can release what they kept for the dialog.
 * Every IDialogCallbacks member here is empty, so this component can sit among the callbacks found
 * on the object without acting.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

// NOTE: This class must be the script execution order after the callback classes.
public class DialogBase : MonoBehaviour, IDialogCallbacks {
	[SerializeField] private string m_name;
	/// <summary>
	/// When set, DialogManager.enable_dialog refuses this dialog while another open DialogBase
	/// object has the same name.
	/// </summary>
	[SerializeField] private bool m_is_unique = true;
	/// <summary>
	/// Read through IsBackStop. DialogManager raises on_backstop_destroyed for such dialogs, and
	/// DialogTransition gives them a darkened background.
	/// </summary>
	[SerializeField] private bool m_is_back_stop = true;
	[SerializeField] private bool m_is_tutorial = false;
	[SerializeField] private GameObject[] m_additional_prefabs;
	[SerializeField] private ResourceManager.ResourceId[] m_additional_prefab_resource_ids;
	/// <summary>
	/// Filled by instantiate_additional_prefabs, one slot per entry of the matching serialized
	/// array.
	/// </summary>
	private GameObject[] m_additional_prefab_instantiations;
	private GameObject[] m_additional_resource_instantiations;

	[SerializeField] private float m_depth_adjustment = 0.0f;
	private bool m_has_showing;
	private bool m_has_hiding;
	private bool m_has_covering;

	// Avoid having to call getComponents at runtime by using this after start is called
	private List<IDialogCallbacks> m_list_of_callbacks;	
	
	public event System.Action<DialogBase> on_destroy_event;

	public DialogBase() {
		
	}
    
	void IDialogCallbacks.on_parameters(Dictionary<DialogParamType, object> param_list) {}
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
	}

	[Conditional("UNITY_EDITOR")]
	private void validity_checks() {
		string type_name = GetType().Name;
		if (GetComponents(typeof(IDialogCallbacks)).Length == 0 && !LayeringHelper.is_number_in_end_of_string(type_name)) {
			DebugDispatch.log_error_format("DialogCallback class '{0}' has no components which inherit from the IDialogCallbacks interface. Please change the class name to a unique name using the format 'Name#'.", gameObject.name);
		}
	}

	// These functions are called explictly in the DialogManager.cs class instead of the
	// DialogBase class to avoid the issue of dialog scripts being initialized before
	// the dialog_base class.
	public void cache_callback_list() {
		// A fresh list on each call, so repeated calls never duplicate entries. It includes this
		// DialogBase, which implements IDialogCallbacks.
		m_list_of_callbacks = new List<IDialogCallbacks>();
		var callbacks = GetComponents(typeof(IDialogCallbacks));
		foreach (var callback in callbacks) {
			m_list_of_callbacks.Add(callback as IDialogCallbacks);
		} 
	}

	private bool m_is_covered = false;
	private bool m_is_open = false;
	private uint m_layer_index = 0;

	public bool IsUnique {get {return m_is_unique;}}
	public bool IsBackStop {get {return m_is_back_stop;}}
	/// <summary>
	/// Set by DialogManager.set_depth to one more than the number of dialogs already listed.
	/// DialogTransition adds it to panel depths.
	/// </summary>
	public uint LayerIndex {get {return m_layer_index;} set {m_layer_index = value;}}
	/// <summary>
	/// DialogManager.close ignores the dialog while this is true. cover_dialog and uncover_dialog
	/// toggle it.
	/// </summary>
	public bool is_covered {get {return m_is_covered;} set {m_is_covered = value;}}
	public bool is_open {get {return m_is_open;} set {m_is_open = value;}}

	public bool HasShowing {set {m_has_showing = value;}}
	public bool HasHiding {set {m_has_hiding = value;}}
	public bool HasCovering {set {m_has_covering = value;}}
	
    public void instantiate_additional_prefabs() {
		// Direct prefabs are copied at once and parented under the dialog. Each resource id is
		// loaded through its loader, and its slot is filled when the load callback runs.
		m_additional_prefab_instantiations = new GameObject[m_additional_prefabs.Length];
		for (int i = 0; i < m_additional_prefabs.Length; ++i) {
			m_additional_prefab_instantiations[i] = (GameObject)Instantiate(m_additional_prefabs[i]);
			m_additional_prefab_instantiations[i].transform.parent = gameObject.transform;
		}

		m_additional_resource_instantiations = new GameObject[m_additional_prefab_resource_ids.Length];
		for (int i = 0; i < m_additional_prefab_resource_ids.Length; ++i) {
			// The loop counter is copied so each callback writes its own slot, not the value i has
			// when the loop ends.
			int index = i;
			ResourceLoader resource_loader = ResourceManager.get_resource(m_additional_prefab_resource_ids[i]);
			resource_loader.LoadResource((resource) => {
				m_additional_resource_instantiations[index] = (GameObject)Instantiate(resource);
				m_additional_resource_instantiations[index].transform.parent = gameObject.transform;
			});
		}
    }

	/// <summary>
	/// Gives the root panel a depth from the dialog's world z, truncated to int, and gives each
	/// other panel that depth plus its own z. With root z -100 and a child at z -101, the depths
	/// are -100 and -201.
	/// </summary>
	private void initialize_ngui_panels() {
		UIPanel[] panels = GetComponentsInChildren<UIPanel>();
		UIPanel parent_panel = GetComponent<UIPanel>();
		if (parent_panel != null) {
			parent_panel.depth = (int)(transform.position.z);
			foreach (UIPanel panel in panels) {
				if (panel != parent_panel) {
					panel.depth = (parent_panel.depth + (int)panel.transform.position.z);
				}
			}
		}
	}

	public void shutdown() {
		// DialogManager.hide_dialog_object calls this before destroying the object, so listeners
		// run while it still exists.
		if (on_destroy_event != null) {
			on_destroy_event (this);
		}
	}
}
