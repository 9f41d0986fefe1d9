/*
 * Upgrade button that sends the player to the insufficient Dozer Dollars dialog for a chosen
 * collection. init stores the static dialog and collections managers, and set_collection sets the
 * target; both must run before OnClick. The dialog callbacks do nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class OnClickUpgradePrizeTier : MonoBehaviour, IDialogCallbacks {
    private static DialogManager s_dialog_manager = null;
    private static CollectionsManager s_collections_manager;

    [SerializeField] private GameObject m_insufficient_dozer_dollars_dialog_prefab;

    private Collection m_collection;

    void IDialogCallbacks.on_parameters(Dictionary<DialogParamType, object> param_list) {
    }

    void IDialogCallbacks.on_create() {
    }

    void IDialogCallbacks.on_destroy() {
    }

    void IDialogCallbacks.on_enable() {
    }

    void IDialogCallbacks.on_disable() {
    }

    void IDialogCallbacks.on_showing() {
    }

    void IDialogCallbacks.on_shown() {
    }
    void IDialogCallbacks.on_covering() {
    }

    void IDialogCallbacks.on_covered() {
    }

    void IDialogCallbacks.on_uncovering() {
    }

    void IDialogCallbacks.on_uncovered() {
    }

    void IDialogCallbacks.on_hiding() {
    }

    void IDialogCallbacks.on_hidden() {
    }
    private void Awake() {
        validity_checks();
    }

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    private void validity_checks() {
        DebugDispatch.assert(m_insufficient_dozer_dollars_dialog_prefab != null, "m_insufficient_dozer_dollars_dialog_prefab was NULL");
    }

    public static void init(DialogManager dialog_manager, CollectionsManager collections_manager) {
        s_dialog_manager = dialog_manager;
        s_collections_manager = collections_manager;
    }

    // The collection whose tier the button upgrades.
    public void set_collection(Collection collection) {
        m_collection = collection;
    }
    public void OnClick() {
        // Outside the main menu, or when the collections dialog is not showing, a new dialog is
        // built here; otherwise the switch is handed to the collections dialog.
        if (!s_dialog_manager.is_showing(PromptTypes.COLLECTION_MANAGER) ||
            SceneLoadedDetection.s_loaded_scene != SceneEnums.MainMenu_SceneName) {
            Dictionary<DialogParamType, object> dialog_parameters  = new Dictionary<DialogParamType, object>();
            // The dialog gets the next tier, such as 4 for a collection at tier 3, and the
            // collection's display name.
            dialog_parameters.Add(DialogParamType.PrizeCollectionTierSelected, m_collection.Tier + 1);
            dialog_parameters.Add(DialogParamType.PrizeCollectionName, m_collection.GetComponent<CollectionDisplayInfo>().collection_name);

            GameObject dialog_obj =
                (GameObject)GameObject.Instantiate(m_insufficient_dozer_dollars_dialog_prefab);
            dialog_obj.transform.parent = s_dialog_manager.transform;
            // The new dialog is parented under the dialog manager at z -2 with unit scale.
            dialog_obj.transform.localPosition = new Vector3(0.0f, 0.0f, -2.0f);
            dialog_obj.transform.localScale = Vector3.one;

            NGUITools.FindInParents<CollectionsManagerDialog>(gameObject).
                GetComponent<UIPanelOnOffScript>().on_off(false);
            // The collections dialog is switched off and destroyed one second later.
            Destroy(NGUITools.FindInParents<CollectionsManagerDialog>(gameObject).gameObject, 1.0f);

            // The dialog manager receives the parameters along with the new dialog.
            s_dialog_manager.add_new_dialog_to_hide(dialog_obj, false, null, dialog_parameters);

            AnalyticsManager analytics_manager = NGUITools.FindInParents<AnalyticsManager>(gameObject);
            // Records the collections dialog as the previous dialog, for the analytics.
            analytics_manager.set_prev_to_mm_dialog(PromptTypes.COLLECTION_MANAGER);
        } else {
            // Looks in the collection's children for the collections dialog.
            m_collection.GetComponentInChildren<CollectionsManagerDialog>().
                fire_switch_to_insufficient_dozer_dollars(m_collection);
        }
    }
}
