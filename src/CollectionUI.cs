/*
 * Acts as the view model for one collection's row. init resets the smart values, attaches the
 * Collection and subscribes to its tier and count events. It publishes the name, tier and four
 * counts under names built from the prize line name, which CollectionsManagerDialog looks up. Tier
 * changes recompute the tier and upgrade-available values, and count changes copy each prefab and
 * count. Awake adds a per-instance bonus-level listener filtered by prize line name. Only the
 * first instance also adds the static sold and cannot-sell listeners, and they stay subscribed.
 */
using UnityEngine;

public class CollectionUI : MonoBehaviour, ICallbackRegistry, INamedValueRegistry {
    #region Constants

    private const float TIER_EFFECT_SPARKLE_EMISSION_DURATION = 1.0f;
    private const float TIER_EFFECT_POST_EMISSION_LIFETIME = 3.0f;
    private const float MOVE_OFFSCREEN_DELTA_Y = 100.0f;
    private const float ATTACH_LOCK_ICON_DELAY = 0.1f;
    private const float LOWER_TIER_DELAY = 0.8f;

    #endregion // Constants
    #region Events

    public event System.Action<int, int> on_prize_count_changed_event = delegate {};
    public event System.Action<int, int> on_tier_limit_changed_event = delegate {};
    public event System.Action<string, int> on_prize_selected_event = delegate {};

    #endregion // Events
    #region Private Fields

    private Collection m_collection;
    private CallbackRegistry m_callbacks = new CallbackRegistry();
    private NamedValueRegistry m_named_values = new NamedValueRegistry();

    private SmartValue<string> m_collection_name_value;
    private SmartValue<int> m_selection_value;
    private SmartValue<int>[] m_prize_count_value;
    private SmartValue<int> m_tier_level_value;
    private SmartValue<int> m_tier_unlocked_level_value;
    private SmartValue<ComparableColor>[] m_prize_color_value;
    private SmartValue<ComparableGameObject>[] m_prize_prefab_value;
    private SmartValue<bool> m_upgrade_available_value;
    private bool m_init_named_values;

    // Allow retrieval of this value without accessing the script that holds the value.
    [SerializeField] private string m_prize_line_name;

    private int m_current_tier;

    #endregion // Private Fields

    #region Public Accessors

    public string PrizeLineName {
        get {
            return m_prize_line_name;
        }
        protected set {
            m_prize_line_name = value;

            update_tier_values();
        }
    }

    public int CurrentTier {
        get {
            return m_current_tier;
        }
        private set {
            m_current_tier = value;
        }
    }

    #endregion // Public Accessors 

    #region Unity Methods

    void ICallbackRegistry.register_callback(string name, CallbackRegistryDelegate callback) {
        m_callbacks.register_callback(name, callback);
    }

    bool ICallbackRegistry.call(string name, int index, UnityEngine.GameObject game_object) {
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

    /// <summary>
    /// Shared by every CollectionUI so that the static sold listeners are subscribed once; it also
    /// picks the starting selection in attach_collection.
    /// </summary>
    private static bool s_static_init_done = false;

    #endregion // Unity Methods

    #region Handlers

    public void init(Collection collection_script) {
        DebugDispatch.assert(collection_script != null, "Collection script was null.");

        // reset must come first: attach_collection sets PrizeLineName, whose setter writes into
        // the smart values that reset creates.
        reset();

        attach_collection(collection_script);

        collection_script.on_tier_limit_loaded_event += on_tier_limit_loaded_listener;
        collection_script.on_tier_limit_unlock_event += on_tier_limit_unlock_listener;
        collection_script.on_prize_count_changed_event += refresh_count_display;

        // The collection's name, tier and counts, for its row.
        setup_named_values();
        // Set after the setup so that the bonus-level listener does not register the participants
        // a second time.
        m_init_named_values = true;
        refresh_count_display();
    }

    private void on_tier_limit_loaded_listener(int tier_limit) {
        update_tier_values();

        // Update UI when tier limit is loaded.
        on_tier_limit_changed_event(0, tier_limit);
    }

    private void on_tier_limit_unlock_listener(int tier_limit) {
        update_tier_values();

        //Play Fx on UI when tier limit is unlocked.
        on_tier_limit_changed_event(0, tier_limit);
    }

    // Use to reset member values.
    private void update_tier_values() {
        DebugDispatch.assert(m_collection != null, "No collection attached yet");

        CurrentTier = m_collection.Tier;
        m_tier_level_value.Value = m_collection.Tier;

        // Replaces the serialized name with the collection's GameObject name, which is then used
        // for filtering and for the value names.
        m_prize_line_name = m_collection.name;

        // The upgrade is available while the tier is below its cap; tier 4 against a cap of 10
        // gives true.
        m_upgrade_available_value.Value = m_collection.Tier != Collection.UNLOCKED_MAX_TIER[m_collection.TierUnlockLevelIndex];
    }

    #endregion // Handlers
    #region Private Methodss

    private void Awake() {
        Collection.on_prize_bonus_level_changed_event += on_prize_bonus_level_changed_static_listener;

        // The first CollectionUI to wake subscribes the static listeners. The flag keeps later
        // instances from adding them again, because a static event would call each copy.
        if (s_static_init_done == false) {
            Collection.on_prize_sold_event += on_prize_sold_static_listener;
            Collection.on_prize_cannot_sell_event += on_prize_cannot_sell_static_listener;
            s_static_init_done = true;
        }
    }

    private void OnDestroy() {
        Collection.on_prize_bonus_level_changed_event -= on_prize_bonus_level_changed_static_listener;
    }

    public void on_prize_bonus_level_changed_static_listener(string prize_line_name, int bonus_level_before, int bonus_level_now) {
        // The static event reports every collection, so only a matching prize line name is passed
        // on.
        if (m_prize_line_name == prize_line_name) {
            on_prize_bonus_level_changed_listener(prize_line_name, bonus_level_before, bonus_level_now);
        }
    }

    public void on_prize_bonus_level_changed_listener(string prize_line_name, int bonus_level_before, int bonus_level_now) {
        // Registers the named values here if a bonus change arrives before init has done so.
        if (!m_init_named_values) {
            setup_named_values();

            m_init_named_values = true;
        }

        // Triggers the callback that a widget registered under on_image_anim.
        m_callbacks.call_callback_no_arg("on_image_anim");
    }

    public static void on_prize_sold_static_listener(string metric_name, int value) {
        Metrics.did_sell_item(metric_name, value, 1);
    }

    public static void on_prize_cannot_sell_static_listener(string metric_name) {
        Metrics.did_sell_found_item(metric_name);
    }

    private void attach_collection(Collection collection) {
        // Logs when init is called twice on the same row.
        DebugDispatch.assert(m_collection == null, "Collection already assigned.");

        m_collection = collection;

        PrizeLineName = m_collection.name;

        // The value is 3 only when no CollectionUI has run Awake yet; otherwise the first prize is
        // selected.
        m_selection_value.Value = s_static_init_done ? 0 : 3;
    }

    private void setup_named_values() {
        m_collection_name_value.Value = PrizeLineName;
        // Participant names are name_name, name_tier_level and name_1_count to name_4_count, where
        // name is the prize line name. The count suffixes are 1-based while the slots are 0-based.
        m_collection_name_value.set_participant(this.transform, PrizeLineName + "_name");

        m_tier_level_value.set_participant(this.transform, PrizeLineName + "_tier_level");

        for (int i = 0; i < Collection.COLLECTION_SIZE; ++i) {
            m_prize_count_value[i].set_participant(this.transform, PrizeLineName + "_" + (i + 1) + "_count");
        }
    }

    private void reset() {
        // Drops every registered value before the smart values are recreated, so a second init
        // does not keep the old ones.
        m_named_values.discard_all();

        m_collection_name_value = new SmartValue<string>();
        m_selection_value = new SmartValue<int>();
        m_tier_level_value = new SmartValue<int>();
        m_tier_unlocked_level_value = new SmartValue<int>();
        m_upgrade_available_value = new SmartValue<bool>();
        m_prize_count_value = new SmartValue<int>[Collection.COLLECTION_SIZE];
        m_prize_color_value = new SmartValue<ComparableColor>[Collection.COLLECTION_SIZE];
        m_prize_prefab_value = new SmartValue<ComparableGameObject>[Collection.COLLECTION_SIZE];
        for (int i = 0; i < Collection.COLLECTION_SIZE; ++i) {
            m_prize_count_value[i] = new SmartValue<int>();
            m_prize_color_value[i] = new SmartValue<ComparableColor>();
            m_prize_prefab_value[i] = new SmartValue<ComparableGameObject>();
        }
    }

    #endregion // Private Methods
    #region Callback

    /// <summary>
    /// Logs the sale metric and, when the tournament button exists, has it check qualification
    /// again.
    /// </summary>
    public void on_prize_sold_listener(string metric_name, int sell_value) {
        Metrics.did_sell_item(metric_name, sell_value, 1);

        if (MainMenu.s_you_are_the_tournament_top_1_percent_button != null) {
            MainMenu.s_you_are_the_tournament_top_1_percent_button.CheckQualification();
        }
    }

    public void select_prize(int index, UnityEngine.GameObject game_object) {
        // Logs for an index outside 0 to 3 but carries on.
        DebugDispatch.assert(index >= 0 && index < m_prize_count_value.Length, "Index " + index + " of prize isn't within the acceptable limits");
        m_selection_value.Value = index;

        // Tier colours are indexed from 0, so tier 1 reads entry 0.
        UnityEngine.Vector4 oldSparkleColor = game_object.GetComponent<ObjectHighlighter>().GetTierLevelOutlineColor(m_current_tier - 1);
        UnityEngine.Vector4 oldHighlightColor = game_object.GetComponent<ObjectHighlighter>().GetTierLevelHighlightColor(m_current_tier - 1);
        // Each channel is divided by 255, so 127.5 becomes 0.5; the highlighter's colours are
        // taken as 0 to 255 values.
        UnityEngine.Vector4 newSparkleColor = new UnityEngine.Vector4((oldSparkleColor.x / 255.0f),
                                                                      (oldSparkleColor.y / 255.0f),
                                                                      (oldSparkleColor.z / 255.0f),
                                                                      (oldSparkleColor.w / 255.0f));
        UnityEngine.Vector4 newHighlightColor = new UnityEngine.Vector4((oldHighlightColor.x / 255.0f),
                                                                        (oldHighlightColor.y / 255.0f),
                                                                        (oldHighlightColor.z / 255.0f),
                                                                        0.5f);

        // Every slot first gets the highlight colour, with alpha fixed at 0.5, then the selected
        // slot is given the sparkle colour.
        for (int i = 0; i < Collection.COLLECTION_SIZE; ++i) {
            m_prize_color_value[i].Value = new ComparableColor(newHighlightColor);
        }

        m_prize_color_value[index].Value = new ComparableColor(newSparkleColor);
    }

    public void on_selection_change(string collection_name, int prize_index) {
        on_prize_selected_event(collection_name, prize_index);
    }

    public void refresh_count_display() {
        // Walks the collection's prefabs, so the slot arrays must hold at least as many entries;
        // each count is read by slot index.
        for (int i = 0; i < m_collection.m_item_prefabs.Length; ++i) {
            m_prize_prefab_value[i].Value = m_collection.m_item_prefabs[i];
            m_prize_count_value[i].Value = m_collection.get_prize_count((uint)i);
        }
    }

    public void sell_button_clicked(int index) {
        // Goes straight to Collection.sell_trinket, which ignores an empty slot.
        m_collection.sell_trinket(index);
    }

    #endregion // Callback
}
