/*
 * Drives the collections dialog, which shows one selected collection and prize slot with sell,
 * upgrade and name buttons. init copies each CollectionUI's tier and count values into this
 * dialog's registry under the same names so its widgets can bind them. It also registers the
 * button callbacks and selects the collection LookUpScript gives for index 2, slot 3. on_create
 * and on_destroy wire the tier-unlock listener. on_enable wires the count listener and runs init
 * if needed; on_disable unwires it and clears m_initialized so the next show runs init again.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class CollectionsManagerDialog : MonoBehaviour, IDialogCallbacks, ICallbackRegistry, INamedValueRegistry {
    /// <summary>
    /// Set through set_handlers, which must run before init; the other methods use the serialized
    /// manager instead.
    /// </summary>
    private static CollectionsManager s_collections_manager = null;
    private static CollectionsManagerUI s_collections_manager_ui = null;

    private CollectionUI[] m_collection_uis;
    [SerializeField] private CollectionsManager m_collections_manager_serialized;

    private CallbackRegistry m_callbacks = new CallbackRegistry();
    private NamedValueRegistry m_named_values = new NamedValueRegistry();

    private Collection m_selected_collection;
    /// <summary>
    /// The slot of the selected collection used for selling and counts; the code here only sets it
    /// to 3.
    /// </summary>
    private int m_selected_prize_index;
    private bool m_initialized;

    private SmartValue<string> m_sell_text = new SmartValue<string>();

    private SmartValue<bool> m_is_upgrade_available = new SmartValue<bool>();
    private SmartValue<bool> m_is_tier_selected = new SmartValue<bool>();
    private SmartValue<bool> m_is_prize_selected = new SmartValue<bool>();
    private SmartValue<bool> m_show_info_widget = new SmartValue<bool>();
    private SmartValue<bool> m_selling_will_lock = new SmartValue<bool>();

    private SmartValue<string> m_tier_reward_text = new SmartValue<string>();
    private SmartValue<ComparableGameObject> m_selected_prize_prefab = new SmartValue<ComparableGameObject>();

    void ICallbackRegistry.register_callback(string name, CallbackRegistryDelegate callback) {
        m_callbacks.register_callback(name, callback);
    }

    bool ICallbackRegistry.call(string name, int index, GameObject game_object) {
        return m_callbacks.call(name, index, game_object);
    }

    NamedValue INamedValueRegistry.get_named_value(string name) {
        return m_named_values.get_named_value(name);
    }

    T INamedValueRegistry.get_named_value<T>(string name) {
        return m_named_values.get_named_value<T>(name);
    }

    void INamedValueRegistry.register_value(string name, NamedValue value_in) {
        m_named_values.register_value(name, value_in);
    }

    void INamedValueRegistry.output_debug_info() {
        m_named_values.output_debug_info();
    }

    void IDialogCallbacks.on_create() {
        foreach (Collection collection in m_collections_manager_serialized.get_collections()) {
            // Each collection's unlock recomputes the values for as long as the dialog exists.
            collection.on_tier_limit_unlock_event += on_tier_limit_unlock_listener;
        }
        // Publishes this dialog through PrizeId's static field while the dialog exists.
        PrizeId.s_static_dialog = this;
    }

    void IDialogCallbacks.on_destroy() {
        foreach (Collection collection in m_collections_manager_serialized.get_collections()) {
            collection.on_tier_limit_unlock_event -= on_tier_limit_unlock_listener;
        }
        PrizeId.s_static_dialog = null;
    }

    void IDialogCallbacks.on_enable() {
        // Listen for events for collections.
        foreach (Collection collection in m_collections_manager_serialized.get_collections()) {
            // Subscribed on every enable and removed on every disable, so a count change while the
            // dialog is disabled does not update the values.
            collection.on_prize_count_changed_event += collections_listener;
        }

        // A collection is selected before the values update.
        if (!m_initialized) {
            init();
        }

        // Recomputes the values once on every enable.
        on_tier_limit_unlock_listener(0);

        Dictionary<DialogParamType, object> dialog_parameters = GameState.get_dialog_manager().get_dialog_parameters(gameObject);
        if (dialog_parameters != null) {
            object collection_index;
            if (dialog_parameters.TryGetValue(DialogParamType.CollectionIndex, out collection_index)) {
                int index = (int)collection_index;
                // The index is bounded by COLLECTION_SIZE, so only indexes 0 to 3 select a
                // collection; other indexes are ignored.
                if (0 <= index && index < Collection.COLLECTION_SIZE) {
                    m_selected_collection = LookUpScript.prize_line_collection_script(index);
                    toggle_info_box_for_collection(m_selected_collection);
                    m_selected_prize_index = 3;
                    // With a collection index given, the dialog opens that collection's info box
                    // and then closes itself: the panel is turned off and the object destroyed
                    // after 0.8 seconds.
                    NGUITools.FindInParents<UIPanelOnOffScript>(this.gameObject).on_off(false);
                    Destroy(gameObject, 0.8f);
                }
            }
        }

        // Logs a prize view for the three win prompts that can lead here; other prompts log
        // nothing.
        switch (NGUITools.FindInParents<AnalyticsManager>(gameObject).prev_to_mm_dialog) {
            case PromptTypes.HIGH_WIN_PROMPT:
                NGUITools.FindInParents<AnalyticsManager>(gameObject).track_event(AnalyticsTracker.Category.PRIZES, AnalyticsTracker.Action.VIEW, AnalyticsTracker.Label.CM_PRIZESMASHER);
                break;
            case PromptTypes.SPIN_WON_BIG_DIALOG:
                NGUITools.FindInParents<AnalyticsManager>(gameObject).track_event(AnalyticsTracker.Category.PRIZES, AnalyticsTracker.Action.VIEW, AnalyticsTracker.Label.CM_BIGWIN);
                break;
            case PromptTypes.SPIN_WON_BLAST_OFF_DIALOG:
                NGUITools.FindInParents<AnalyticsManager>(gameObject).track_event(AnalyticsTracker.Category.PRIZES, AnalyticsTracker.Action.VIEW, AnalyticsTracker.Label.CM_MEGAWIN);
                break;
            default:
                break;
        }
    }

    void IDialogCallbacks.on_parameters(Dictionary<DialogParamType, object> param_list) {
    }

    void IDialogCallbacks.on_disable() {
        // Remove listener from collections.
        foreach (Collection collection in m_collections_manager_serialized.get_collections()) {
            collection.on_prize_count_changed_event -= collections_listener;
        }

        // Cleared so that the next on_showing or on_enable runs init again.
        m_initialized = false;

        // Hides widget after transition is done which hides smart value used with widget.
        new LoadEventListener(gameObject);

        // Posts the current location with every '?' replaced by '.'.
        NGUITools.FindInParents<AnalyticsManager>(gameObject).post_event(GJCommonFunctions.replace_all(NGUITools.FindInParents<AnalyticsManager>(gameObject).CurrentGameLocation(), "?", "."));
    }

    void IDialogCallbacks.on_showing() {
        if (!m_initialized) {
            init();
        }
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

    public static void set_handlers(CollectionsManager collections_manager, CollectionsManagerUI collections_manager_ui) {
        s_collections_manager = collections_manager;
        s_collections_manager_ui = collections_manager_ui;
    }

    public void init() {
        // The rows of the collections.
        Collection[] collections = s_collections_manager.get_collections();
        m_collection_uis = new CollectionUI[collections.Length];
        for (int i = 0; i < collections.Length; ++i) {
            m_collection_uis[i] = collections[i].GetComponent<CollectionUI>();

            // The row shows the tier and counts that the collection's UI holds.
            INamedValueRegistry row = m_collection_uis[i];
            // These names must match those registered by CollectionUI.setup_named_values, with the
            // counts numbered 1 to 4.
            string tier_name = m_collection_uis[i].PrizeLineName + "_tier_level";
            m_named_values.register_value(tier_name, row.get_named_value(tier_name));
            for (int prize = 1; prize <= Collection.COLLECTION_SIZE; ++prize) {
                string count_name = m_collection_uis[i].PrizeLineName + "_" + prize + "_count";
                m_named_values.register_value(count_name, row.get_named_value(count_name));
            }
        }
        // The display widgets are initialized after the values are registered, including widgets
        // on inactive children.
        foreach (smart_value_to_display_specific_value display in GetComponentsInChildren<smart_value_to_display_specific_value>(true)) {
            display.init();
        }

        // The dialog's sell, upgrade and prize name buttons call these.
        m_callbacks.register_callback("on_sell_button_clicked", on_sell_button_clicked);
        m_callbacks.register_callback("on_upgrade_button_clicked", on_upgrade_button_clicked);
        m_callbacks.register_callback("on_prize_name_button_clicked", on_prize_name_button_clicked);

        // The default selection is the collection LookUpScript gives for index 2, with slot 3.
        m_selected_collection = LookUpScript.prize_line_collection_script(2);
        m_selected_prize_index = 3;

        update_smart_values();

        m_initialized = true;
    }

    public void set_selected_collection(Collection collection) {
        m_selected_collection = collection;

        update_smart_values();
    }

    // Selects the collection whose prize name button was clicked.
    public void fire_on_prize_name_button_clicked(string collection_name) {
        foreach (Collection collection in m_collections_manager_serialized.get_collections()) {
            // Matched by GameObject name; an unknown name keeps the current selection.
            if (collection.name == collection_name) {
                set_selected_collection(collection);
                break;
            }
        }
    }

    // A prize name button passes the index of its collection.
    private void on_prize_name_button_clicked(int index, GameObject game_object) {
        // Each row component sits on its collection's GameObject, so the row's name is the
        // collection's name.
        fire_on_prize_name_button_clicked(m_collection_uis[index].name);
    }

    // Leaves the dialog for the one about missing Dozer Dollars, keeping the collection to upgrade selected.
    public void fire_switch_to_insufficient_dozer_dollars(Collection collection) {
        m_selected_collection = collection;

        NGUITools.FindInParents<UIPanelOnOffScript>(this.gameObject).on_off(false);
    }

    private void collections_listener() {
        update_smart_values();
    }

    // Shows or hides the info box of the collection, with the bonus text of its tier.
    private void toggle_info_box_for_collection(Collection collection) {
        CollectionDisplayInfo display_info = collection.GetComponent<CollectionDisplayInfo>();

        // Flips visibility, while the text always follows the tier: tier 1 shows the base bonus
        // text and higher tiers the other.
        m_show_info_widget.Value = !m_show_info_widget.Value;
        m_tier_reward_text.Value = (collection.Tier > 1) ? display_info.higher_tier_bonus_text : display_info.base_bonus_text;
    }

    private void on_tier_limit_unlock_listener(int tier_level) {
        update_smart_values();
    }

    private void on_prize_selected_listener(string collection_name, int selection_index) {
        update_smart_values();
    }

    private void update_smart_values() {
        // Checked before the null assert below, and false when nothing is selected.
        m_is_upgrade_available.Value = m_selected_collection != null && m_selected_collection.Tier != Collection.UNLOCKED_MAX_TIER[m_selected_collection.TierUnlockLevelIndex];

        DebugDispatch.assert(m_selected_collection != null, "m_selected_collection shouldn't be null");

        // A count of 2 shows as ' x2'.
        m_sell_text.Value = m_selected_collection != null ? " x" + m_selected_collection.get_prize_count((uint)m_selected_prize_index) : "";
        m_show_info_widget.Value = m_selected_collection != null;
        m_is_tier_selected.Value = m_selected_collection != null;

        if (m_selected_collection != null) {
            m_is_prize_selected.Value = true;
            m_selected_prize_prefab.Value = m_selected_collection.m_item_prefabs[m_selected_prize_index];

            // Uses 4 when the first row's line is the bears line and 5 otherwise, whichever
            // collection is selected.
            int max_count = (m_collection_uis[0].PrizeLineName == Prize.TRINKET_BEARS) ? 4 : 5;

            // Selling will lock when the slot's count equals the tier, the tier is below its cap,
            // and the tier plus the total count equals the limit. Tier 2, slot count 2, total 3
            // and limit 5 give true.
            m_selling_will_lock.Value = ((m_selected_collection.Tier == m_selected_collection.get_prize_count((uint)m_selected_prize_index)) &&
                                         (m_selected_collection.Tier != Collection.UNLOCKED_MAX_TIER[m_selected_collection.TierUnlockLevelIndex]) &&
                                         ((m_selected_collection.Tier + m_selected_collection.get_total_prize_count()) == max_count));
        }
    }

    private void on_sell_button_clicked(int index, GameObject game_object) {
        if (m_selected_collection == null) {
            // With nothing selected, the row that holds the clicked button becomes the selection,
            // and slot 3 is used.
            for (int i = 0; i < m_collection_uis.Length; ++i) {
                if (m_collection_uis[i].gameObject == NGUITools.FindInParents<UIButton>(game_object).gameObject) {
                    m_selected_collection = LookUpScript.prize_line_collection_script(i);

                    toggle_info_box_for_collection(m_selected_collection);

                    // Moves the parent of the row four from the end, and its slider, to fixed
                    // local positions.
                    m_collection_uis[m_collection_uis.Length - 4].transform.parent.localPosition = new Vector3(0.0f, 0.0f, -0.01f);
                    m_collection_uis[m_collection_uis.Length - 4].transform.parent.Find("slider").localPosition = new Vector3(-0.03f, 0.0f, 0.0f);

                    m_selected_prize_index = 3;
                }
            }
        }

        // Sells from the selected slot; an empty slot sells nothing.
        m_selected_collection.sell_trinket(m_selected_prize_index);

        toggle_info_box_for_collection(m_selected_collection);

        int max_count = (m_collection_uis[0].PrizeLineName == Prize.TRINKET_BEARS) ? 4 : 5;
        // Recomputed after the sale with the same rule as update_smart_values, so it sees the new
        // counts.
        bool will_lock = ((m_selected_collection.Tier == m_selected_collection.get_prize_count((uint)m_selected_prize_index)) &&
                          (m_selected_collection.Tier != Collection.UNLOCKED_MAX_TIER[m_selected_collection.TierUnlockLevelIndex]) &&
                          (m_selected_collection.Tier + m_selected_collection.get_total_prize_count() == max_count));

        if (will_lock) {
            CollectionsManagerUI collections_manager_ui = GameObject.FindGameObjectWithTag("CollectionsManagerUI").GetComponent<CollectionsManagerUI>();
            // On a lock, the bonus popup opens for this collection and the dialog found by its tag
            // goes back to the default selection.
            collections_manager_ui.show_popup_for_bonus_button_hit(m_selected_collection);

            CollectionsManagerDialog dialog = GameObject.FindGameObjectWithTag("CollectionsCallbackHolder").GetComponent<CollectionsManagerDialog>();
            dialog.set_selected_collection(LookUpScript.prize_line_collection_script(2));
        }
    }

    private void on_upgrade_button_clicked(int index, GameObject game_object) {
        // At or above the cap nothing happens, not even the metric.
        if (m_selected_collection.Tier >= Collection.UNLOCKED_MAX_TIER[m_selected_collection.TierUnlockLevelIndex]) {
            return;
        }
        // The metric is incremented before the balance check, so attempts that end in the redirect
        // are counted too.
        MetricsTracker.Instance.increment_value(SmartDictionary.MetricsIdentifier.WatchTiersUnlocked + m_selected_collection.GetComponent<CollectionDisplayInfo>().collection_name);

        // The tier is bought with Dozer Dollars.
        if (DozerDollarManager.DozerDollars >= CollectionsManager.EXTRA_TIER_UNLOCK_COST) {
            // The tier costs 10 Dozer Dollars, and a balance of exactly 10 is enough.
            DozerDollarManager.instance.spend_dozer_dollars(CollectionsManager.EXTRA_TIER_UNLOCK_COST, DozerDollarManager.SpendType.UnlockPrizeLineTier, m_selected_collection.name);
            m_selected_collection.unlock_tiers();
            return;
        }

        // Redirects to a dialog for the missing Dozer Dollars.
        OnClickUpgradePrizeTier on_click_upgrade = NGUITools.FindInParents<OnClickUpgradePrizeTier>(game_object);
        // Without an OnClickUpgradePrizeTier above the button, a short balance leads to nothing
        // more.
        if (on_click_upgrade != null) {
            on_click_upgrade.set_collection(m_selected_collection);
            on_click_upgrade.OnClick();
        }
    }
}
