/*
 * Keeps one prize line's four prize counts and its tier, and ties them to the bonus system and the
 * save data. init zeroes the counts and calls load. load reads the tier from a per-line
 * PlayerSettings field, the shared tier-unlock total from metrics, each count from a variable
 * keyed by line and slot, and the saved bonus level. Count changes go through modify_prize_count,
 * which stores and saves the count and fires on_prize_count_changed_event; crossing the tier
 * raises or resets the bonus. The tier always equals the instance's unlock level, and
 * init_handlers must run before any init.
 */
using UnityEngine;
using System.Diagnostics;

[RequireComponent(typeof(CollectionDisplayInfo))]
public partial class Collection : MonoBehaviour {
    private const int IPAD_FIRST_COLLECTION_ACHIEVEMENT_TIER = 1;
    private const int IPAD_FINAL_COLLECTION_ACHIEVEMENT_TIER = 6;

    public enum LegacyIndexValue {
        NoLegacy = -1,
        Bears,
        Dice,
        Gems,
        Hearts,
        Whistles,
        Yoyos,
        Umbrellas,
        Sunglasses,
        Fish,
        Puppy,
        Cars,
        Watches
    }

    /// <summary>
    /// Number of prizes in each collection; the counts, the saved variables and the UI slot arrays
    /// are all sized by it.
    /// </summary>
    public const int COLLECTION_SIZE = 4;
    /// <summary>
    /// Top tier for each unlock level, read through TierUnlockLevelIndex: level 1 gives 5, level 2
    /// gives 6, level 3 gives 8, and level 4 and above give 10.
    /// </summary>
    public static readonly int[] UNLOCKED_MAX_TIER = { 5, 6, 8, 10 };
    private const int TIER_TO_DISPLAY_HIGHER_TIER_BONUS_DESCRIPTION = 1;

    private const string PLAYER_PREF_PRIZE_SOLD_COUNTER_SAVE_KEY = "PrizesSold";

    #region Public Event Listeners

    /// <summary>
    /// Static, so one event reports bonus changes for every collection; listeners filter by prize
    /// line name, as CollectionUI does.
    /// </summary>
    public static event System.Action<string, int, int> on_prize_bonus_level_changed_event = delegate {};
    public static event System.Action<string, int> on_prize_sold_event = delegate {};
    public static event System.Action<string> on_prize_cannot_sell_event = delegate {};
    public event System.Action<int> on_tier_limit_loaded_event = delegate {};
    public event System.Action<int> on_tier_limit_unlock_event = delegate {};

    #endregion // Public Event Listeners

    #region Public Fields

    /// <summary>
    /// Prefabs of the line's prizes; spawn_trinket and the restoring of saved prizes index into
    /// this array by slot.
    /// </summary>
    [SerializeField] public GameObject[] m_item_prefabs;

    // Whether the sale of prizes has been allowed to unlock tiers yet.
    private bool m_loaded_tier_unlock_level;

    #endregion // Public Fields

    #region Private Fields

    /// <summary>
    /// Count per prize slot, indexed 0 to COLLECTION_SIZE - 1 and filled from save data in load.
    /// </summary>
    private int[] m_prize_counts;
    private static BonusSystem s_bonus_system;
    private static ItemHandler s_item_handler;
    private int m_tier;

    [SerializeField] private string m_prize_line_type;
    [SerializeField] private LegacyIndexValue m_legacy_index;
    [SerializeField] private BonusSystem.Type m_bonus_type;
    [SerializeField] private string m_metric_name;
    [SerializeField] private int m_sell_value;

    private CollectionDisplayInfo m_collection_display_info;

    /// <summary>
    /// Shared by all collections: each unlock_tier on any of them adds one, and the setter mirrors
    /// the total into the TrinketTiersUnlocked metric.
    /// </summary>
    private static int s_available_tier_unlock_level;
    private int m_current_tier_unlock_level;

    #endregion // Private Fields

    #region Events

    public event System.Action on_prize_count_changed_event = delegate {};

    #endregion // Events

    #region Private Accessors

    /// <summary>
    /// Write-only, and every set saves the value to the metric, so reading the metric back in load
    /// saves the same number again.
    /// </summary>
    private static int AvailableTierUnlockLevel {
        set {
            s_available_tier_unlock_level = value;

            SmartValue<int> unlocked_tier_count = 
                MetricsTracker.Instance.load_smart_value(SmartDictionary.MetricsIdentifier.TrinketTiersUnlocked);

            unlocked_tier_count.set_with_metrics(value, true);

            unlocked_tier_count.do_save();
        }
    }

    /// <summary>
    /// Also sets m_tier and writes it to the save data, which keeps the tier equal to the unlock
    /// level.
    /// </summary>
    private int CurrentTierUnlockLevel {
        set {
            m_current_tier_unlock_level = value;

            m_tier = value;

            save_tier_limit();
        }
    }

    public int Tier {
        get {
            return m_tier;
        }
        private set {
            m_tier = value;
        }
    }

    // Index in UNLOCKED_MAX_TIER of the top tier of the collection's tier unlock level (past the last level, the last).
    public int TierUnlockLevelIndex {
        get {
            // Level 0 would give -1, but load_tier_limit never loads less than 1 and unlock_tier
            // only adds.
            return Mathf.Min(m_current_tier_unlock_level, UNLOCKED_MAX_TIER.Length) - 1;
        }
    }

    #endregion // Private Accessors

    #region Unity Methods

    // Called first when creating script.
    private void Awake() {
        validity_checks();
    }

    #endregion // Unity Methods
    #region Public Methods

    /// <summary>
    /// Must run before any instance's init, because load calls s_bonus_system.set_bonus_level.
    /// </summary>
    public static void init_handlers(BonusSystem bonus_system, ItemHandler item_handler) {
        s_bonus_system = bonus_system;
        s_item_handler = item_handler;
    }

    // Call from code to initialize instance.
    public void init() {
        m_collection_display_info = GetComponent<CollectionDisplayInfo>();

        m_prize_counts = new int[COLLECTION_SIZE];

        for (int i = 0; i < COLLECTION_SIZE; i++) {
            m_prize_counts[i] = 0;
        }

        // Load collection tier unlock level stored to save file.
        load();
    }

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    private void validity_checks() {
        DebugDispatch.assert(m_item_prefabs != null, "m_item_prefabs was NULL");
        DebugDispatch.assert(m_prize_line_type != null, "m_prize_line_type was NULL");
        DebugDispatch.assert(m_bonus_type != BonusSystem.Type.Unassigned, "m_bonus_type was Unassigned");
        DebugDispatch.assert(m_metric_name != null, "m_metric_name was NULL");
    }

    // Called through collection_manager from prize UI.
    public void sell_trinket(int index) {
        // Selling from an empty slot does nothing: no metric, payout or event.
        if (m_prize_counts[index] == 0) {
            return;
        }

        Metrics.did_sell_found_item(m_prize_line_type);

        modify_prize_count(index, -1);
        // The sell value goes through ItemStorage.coins_to_cents before it is paid to the player.
        s_item_handler.add_coin_to_player(ItemStorage.coins_to_cents(m_sell_value), "PrizeSold");
        on_prize_sold_event(m_prize_line_type, m_sell_value);
        MetricsTracker.Instance.increment_value(SmartDictionary.MetricsIdentifier.TrinketsSold, 1, true);
    }

    // Change count of tier.
    public void modify_prize_count(int prize_index, int signed_delta) {
        int new_value = m_prize_counts[prize_index] + signed_delta;
        // DebugDispatch.assert only logs, so a count that would go negative is still stored and
        // saved.
        DebugDispatch.assert(new_value >= 0, "Collection sell (" + new_value + ") <= stored items (" + m_prize_counts[prize_index] + ")");

        set_prize_count(prize_index, new_value);
        // Only this slot's variable is saved; the other slots keep their stored values.
        save_prize_count_for_single_prize_type(prize_index);
    }

    private void set_prize_count(int prize_index, int new_value) {
        // Logs when the count does not change, because the event below still fires.
        DebugDispatch.assert(m_prize_counts[prize_index] != new_value, "You're setting a prize count to its current value, this may have unwanted behaviors due to the event being called when it's unchanged");
        int old_value = m_prize_counts[prize_index];
        m_prize_counts[prize_index] = new_value;

        on_prize_count_changed_event();

        // if the count has now reached the tier or dropped below it, inform the
        // bonus system of the change in count
        if ((old_value < m_tier) &&
            m_prize_counts[prize_index] >= m_tier) // count went up to the tier
        {
            // Example with tier 3: a count going from 2 to 3 applies bonus level 3, and a count
            // going from 3 to 2 applies level 2 below. Moves that stay on one side of the tier
            // change nothing.
            apply_collection_bonus(m_tier);
        } else if ((m_prize_counts[prize_index] < m_tier) &&
                 old_value >= m_tier) // count dropped below the tier
        {
            apply_collection_bonus(m_tier - 1);
        }
    }

    private void apply_collection_bonus(int new_bonus_level) {
        // The bonus is doubled when the new level is above the current one and reset otherwise, so
        // a lower level resets it rather than stepping down.
        int bonus_level_before = s_bonus_system.get_bonus_level(m_bonus_type);

        if (new_bonus_level > bonus_level_before) {
            s_bonus_system.double_bonus(m_bonus_type, true);
        } else {
            s_bonus_system.reset_bonus(m_bonus_type, true);
        }

        on_prize_bonus_level_changed_event(m_prize_line_type, bonus_level_before, s_bonus_system.get_bonus_level(m_bonus_type));
    }

    private void check_if_should_unlock_dozer_dollars() {
        PlayerSettings player_settings = PlayerDataManager.getSettings();

        // Flips the flag only from false to true, once the prizes tapped reach the threshold.
        if (!player_settings.dozer_dollars_unlocked &&
            player_settings.prizes_tapped.value >= SlotsInfo.PRIZES_TAPPED_FOR_DOZER_DOLLARS) {
            player_settings.dozer_dollars_unlocked = true;
        }
    }

    // Call from code to unlock tier of collection.
    public void unlock_tiers() {
        // The tier equals the unlock level, and every level from 4 up maps to 10, so this stops
        // unlocking only at tier 10. Tier 4, for example, compares with 10 and goes on.
        if (m_tier == UNLOCKED_MAX_TIER[TierUnlockLevelIndex]) {
            return;
        }

        unlock_tier();

        // Each successful unlock also asks the item handler for a time-travel boost with the Bears
        // slot type, whatever this line is.
        s_item_handler.handle_trigger_time_travel_boost_for_slot_machine(SlotsItemTypes.trigger_time_travel_slot_type.Bears);
    }

    // Switches control through each of the stages of progression listener is allowed to go.
    private void load() {
        PlayerSettings settings = PlayerDataManager.getSettings();

        // The tier is loaded before the shared total and the counts, so its loaded event fires
        // while the counts are still zero from init.
        load_tier_limit();

        // Use update function to get access to tier unlock limit for prize line.
        SmartValue<int> unlocked_tier_count = 
            MetricsTracker.Instance.load_smart_value(SmartDictionary.MetricsIdentifier.TrinketTiersUnlocked);
        AvailableTierUnlockLevel = unlocked_tier_count.Value;

        // Load counters for each collection index.
        for (int i = 0; i < COLLECTION_SIZE; i++) {
            m_prize_counts[i] = prize_count_setting(i).value;
        }

        // Loads bonus level but doesn't apply.
        int value = 0;
        // Only the five fake-outline and coin-trail types have a saved level; every other type
        // loads 0. The level goes to set_bonus_level directly, not through apply_collection_bonus,
        // so no on_prize_bonus_level_changed_event fires here.
        switch (m_bonus_type) {
            case BonusSystem.Type.Fake_Outline_1: value = settings.fake_bear.value; break;
            case BonusSystem.Type.Fake_Outline_2: value = settings.fake_car.value; break;
            case BonusSystem.Type.Coin_Trail_1: value = settings.trail_32.value; break;
            case BonusSystem.Type.Coin_Trail_2: value = settings.trail_16.value; break;
            case BonusSystem.Type.Coin_Trail_3: value = settings.trail_8.value; break;
            case BonusSystem.Type.No_bonus:
            case BonusSystem.Type.Unassigned:
            case BonusSystem.Type.High_Five_1:
            case BonusSystem.Type.High_Five_3:
            case BonusSystem.Type.High_Five_5:
            case BonusSystem.Type.High_Five_7:
            case BonusSystem.Type.Free_Spin_1A:
            case BonusSystem.Type.Free_Spin_1B:
            case BonusSystem.Type.Free_Spin_2:
            case BonusSystem.Type.Free_Spin_3:
            case BonusSystem.Type.Mummy_Times_2:
            case BonusSystem.Type.Mummy_Times_3:
            case BonusSystem.Type.Win_Random_Bonus_1:
            case BonusSystem.Type.Win_Random_Bonus_2:
            case BonusSystem.Type.Win_Random_Bonus_3:
                break;
        }

        s_bonus_system.set_bonus_level(m_bonus_type, value);
    }

    private void load_tier_limit() {
        PlayerSettings settings = PlayerDataManager.getSettings();

        // Stays 1 for an unknown prize line, after the assert in the default case logs it.
        int saved_tier = 1;
        switch (m_prize_line_type) {
            case Prize.WATCHES:
                saved_tier = settings.watch_tier.value;
                break;
            case Prize.TRINKET_GEMS:
                saved_tier = settings.gem_tier.value;
                break;
            case Prize.TRINKET_HEARTS:
                saved_tier = settings.heart_tier.value;
                break;
            case Prize.TRINKET_YOYOS:
                saved_tier = settings.yoyo_tier.value;
                break;
            case Prize.TRINKET_FISH:
                saved_tier = settings.fish_tier.value;
                break;
            case Prize.TRINKET_DOGS:
                saved_tier = settings.dog_tier.value;
                break;
            case Prize.TRINKET_UMBRELLAS:
                saved_tier = settings.umbrella_tier.value;
                break;
            case Prize.TRINKET_BEARS:
                saved_tier = settings.bear_tier.value;
                break;
            case Prize.TRINKET_DICE:
                saved_tier = settings.dice_tier.value;
                break;
            case Prize.TRINKET_WHISTLES:
                saved_tier = settings.whistle_tier.value;
                break;
            case Prize.TRINKET_SUNGLASSES:
                saved_tier = settings.sunglasses_tier.value;
                break;
            case Prize.TRINKET_CARS:
                saved_tier = settings.car_tier.value;
                break;
            default:
                DebugDispatch.assert(false, "Prize was TOTALLY unknown (" + m_prize_line_type + ")");
                break;
        }

        SmartValue<int> unlocked_tier_count =
            MetricsTracker.Instance.load_smart_value(SmartDictionary.MetricsIdentifier.TrinketTiersUnlocked);

        // The condition behind 'saved_tier == 0' is it was possible to save the tier_limit unlocked as 0, but whatever 
        // the save value would be, it wold mean that the minimum would be one, thus, the code was doing that, here is 
        // a shortcute to a logical test.
        CurrentTierUnlockLevel = saved_tier <= 0 || unlocked_tier_count.Value == 0 ? 1 : saved_tier;

        on_tier_limit_loaded_event(m_tier);
    }

    private void save_tier_limit() {
        PlayerSettings settings = PlayerDataManager.getSettings();

        // Mirrors load_tier_limit: each prize line has its own tier field, and an unknown line
        // only logs.
        switch (m_prize_line_type) {
            case Prize.WATCHES:
                settings.watch_tier.value = m_tier;
                break;
            case Prize.TRINKET_GEMS:
                settings.gem_tier.value = m_tier;
                break;
            case Prize.TRINKET_HEARTS:
                settings.heart_tier.value = m_tier;
                break;
            case Prize.TRINKET_YOYOS:
                settings.yoyo_tier.value = m_tier;
                break;
            case Prize.TRINKET_FISH:
                settings.fish_tier.value = m_tier;
                break;
            case Prize.TRINKET_DOGS:
                settings.dog_tier.value = m_tier;
                break;
            case Prize.TRINKET_UMBRELLAS:
                settings.umbrella_tier.value = m_tier;
                break;
            case Prize.TRINKET_BEARS:
                settings.bear_tier.value = m_tier;
                break;
            case Prize.TRINKET_DICE:
                settings.dice_tier.value = m_tier;
                break;
            case Prize.TRINKET_WHISTLES:
                settings.whistle_tier.value = m_tier;
                break;
            case Prize.TRINKET_SUNGLASSES:
                settings.sunglasses_tier.value = m_tier;
                break;
            case Prize.TRINKET_CARS:
                settings.car_tier.value = m_tier;
                break;
            default:
                DebugDispatch.assert(false, "Prize was TOTALLY unknown (" + m_prize_line_type + ")");
                break;
        }
    }

    private void save_prize_count_for_single_prize_type(int prize_index) {
        //only save the prizes of the prize_index value passed in.
        PlayerSettingVariable<int> prize_count = prize_count_setting(prize_index);
        prize_count.value = m_prize_counts[prize_index];
        prize_count.do_save();
    }

    // The saved count of one prize of the collection, kept under the prize line's name.
    private PlayerSettingVariable<int> prize_count_setting(int prize_index) {
        // The key is the prize line type, then _count_, then the slot, so slot 2 of line L is
        // stored as L_count_2.
        return PlayerDataManager.getSettings().get_variable<int>(m_prize_line_type + "_count_" + prize_index);
    }

    // Count of one prize of the collection.
    public int get_prize_count(uint prize_index) {
        return m_prize_counts[prize_index];
    }

    // Count of all prizes of the collection.
    public int get_total_prize_count() {
        int total = 0;

        for (int i = 0; i < m_prize_counts.Length; i++) {
            total += m_prize_counts[i];
        }

        return total;
    }

    // Creates one prize of the collection, picked at random, to be put into play.
    public GameObject spawn_trinket(CollectionsManager.PrizeSpawnType spawn_type) {
        // Random.Range with ints excludes the upper bound, so any prefab can be picked and the
        // index stays in range.
        int prize_index = Random.Range(0, m_item_prefabs.Length);

        GameObject trinket = (GameObject)Instantiate(m_item_prefabs[prize_index]);
        // Registers the new prize with ItemStorage; it is counted only when it reaches
        // CollectionsManager.trinket_received, as in give_all_prizes_debug.
        ItemStorage.instance.add_item_collectable(trinket.GetComponent<ItemCollectable>());
        return trinket;
    }

    // Raises the tier limit of the collection by one.
    private void unlock_tier() {
        // Both setters save: the instance tier goes to the line's setting and the shared total to
        // the metric. The event then reports the new tier.
        CurrentTierUnlockLevel = m_current_tier_unlock_level + 1;
        AvailableTierUnlockLevel = s_available_tier_unlock_level + 1;

        on_tier_limit_unlock_event(m_tier);
    }

    #endregion // Public Methods
}
