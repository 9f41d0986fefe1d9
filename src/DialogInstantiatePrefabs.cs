/*
 * Holds serialized prefab and resource-id arrays for a dialog and answers every IDialogCallbacks
 * member with an empty body. It therefore joins a dialog's callback list without acting on any
 * lifecycle step.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public class DialogInstantiatePrefabs : MonoBehaviour, IDialogCallbacks {
    [SerializeField] private GameObject[] m_additional_prefabs;
    [SerializeField] private ResourceManager.ResourceId[] m_additional_prefab_resource_ids;
    private GameObject[] m_additional_prefab_instantiations;
    private GameObject[] m_additional_resource_instantiations;
    private Transform m_cached_transform;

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
	
	/// <summary>
	/// Conditional on UNITY_EDITOR, so the call in Awake compiles away in player builds. The body
	/// is empty.
	/// </summary>
	[Conditional("UNITY_EDITOR")]
	private void validity_checks() {
	}
}
