/*
 * Keeps a level for each bonus Type, saved to PlayerPrefs under a key built from the type's name,
 * and feeds the coin regeneration and barrier levels into four Bonus objects backed by version 1
 * lookup tables. init loads the saved levels, builds those bonuses and saves every known level on
 * pause or force-quit; start must follow it and ties the game state's barrier duration to the
 * barrier bonus. Level changes go through set_bonus_level, which refreshes all four bonuses but
 * saves only when asked. It also totals coins collected by the machine and counts the non-copper
 * ones, writing both on each coin.
 */
using UnityEngine;

public class BonusSystem
{
    private const int UNLIMITED_ONLINE_REGEN_LIMIT_COLLECTION_BONUS_TIER_VERSION_1 = 7;

    /// <summary>
    /// determine_version always picks BONUS_SYSTEM_VERSION_1, matching the version 1 tables wired
    /// in init_bonus_lookup_tables.
    /// </summary>
    public static int BONUS_SYSTEM_VERSION_2 = 2;
    public static int BONUS_SYSTEM_VERSION_1 = 1;

    /// <summary>
    /// Member names, not their numbers, form the save keys, so renaming a member orphans its saved
    /// level; load_all_bonus_levels walks every member, Invalid included.
    /// </summary>
    public enum Type
    {
        Invalid = 0,
        CoinRegenRate,
        BarrierDuration,
        SpecialCoinReward,
        SpecialDropFrequencyModifier,
        SaveFromGutter,
        CoinRegenLimit,
        CoinShower,
        XpBonus,
        GiantCoinReward,
        ChanceToChangeBasicToSilverOnLanding,
        ExtraCoinsAfterGiantBonus,
        SilverBurst,
        Unassigned,
        No_bonus,
        High_Five_1,
        High_Five_3,
        High_Five_5,
        High_Five_7,
        Free_Spin_1A,
        Free_Spin_1B,
        Free_Spin_2,
        Free_Spin_3,
        Mummy_Times_2,
        Mummy_Times_3,
        Win_Random_Bonus_1,
        Win_Random_Bonus_2,
        Win_Random_Bonus_3,
        Fake_Outline_1,
        Fake_Outline_2,
        Coin_Trail_1,
        Coin_Trail_2,
        Coin_Trail_3,
        Heavy_Trinket
    }

    /// <summary>
    /// Followed by the member name, e.g. BonusSystem.Level.CoinRegenLimit.
    /// </summary>
    private const string BONUS_LEVEL_SAVE_KEY_PREFIX = "BonusSystem.Level.";
    /// <summary>
    /// Held as a string since PlayerPrefs has no 64-bit integer setter; load_all_bonus_levels reads
    /// it back with long.Parse.
    /// </summary>
    private const string TOTAL_COINS_COLLECTED_SAVE_KEY = "BonusSystem.TotalCoinsCollected";
    private const string PRIZE_COINS_COLLECTED_SAVE_KEY = "BonusSystem.PrizeCoinsCollected";

    /// <summary>
    /// Set by start; null before it.
    /// </summary>
    private State m_state;

    // Bonus level of each bonus type, 0 when never set
    private readonly System.Collections.Generic.Dictionary<Type, int> m_bonus_levels = new System.Collections.Generic.Dictionary<Type, int>();

    /// <summary>
    /// Sum of coin.Value over every coin passed to process_machine_coin, loaded from and saved to
    /// PlayerPrefs.
    /// </summary>
    private long m_total_coins_collected = 0;

    // Number of special (non copper) coins collected
    public int prize_coins_collected { get; private set; }

    /// <summary>
    /// Write-only; the stored number appears only in debug_log_bonus_system_values.
    /// </summary>
    public int Version
    {
        set
        {
            m_version = value;
        }
    }

    public int NumBonusesUnlocked
    {
        set
        {
        }
    }

    private static string ABTEST_PREFIX;
    private static string ABTEST_SPRINT20_NAME;
    private static string COIN_REGEN_RATE_SAVE_KEY;
    private static string BARRIER_DURATION_SAVE_KEY;
    private static string SPECIAL_COIN_REWARD_SAVE_KEY;
    private static string DROP_FREQUENCY_SAVE_KEY;
    private static string SAVE_COIN_FROM_GUTTER_SAVE_KEY;
    private static string COIN_REGEN_LIMIT_SAVE_KEY;
    private static string COIN_SHOWER_SAVE_KEY;
    private static string XP_SAVE_KEY;
    private static string GIANT_COIN_REWARD_SAVE_KEY;
    private static string SILVER_COIN_COLLECTION_SAVE_KEY;
    private static string EXTRA_COINS_AFTER_GIANT_SAVE_KEY;
    private static string SILVER_BURST_SAVE_KEY;
    //Version 1
    private static readonly int[] BONUS_RED_COIN_VALUE_INCREASE_VERSION_1;
    private static readonly int[] BONUS_BLUE_COIN_VALUE_INCREASE_VERSION_1;
    private static readonly int[] BONUS_LIGHTBLUE_COIN_VALUE_INCREASE_VERSION_1;
    private static readonly int[] BONUS_SILVER_COIN_VALUE_INCREASE_VERSION_1;
    private static readonly int[] BONUS_GIANT_COIN_VALUE_INCREASE_VERSION_1;
    private static readonly int[] BONUS_XP_COIN_VALUE_INCREASE_VERSION_1;
    private static readonly int[] BONUS_GC_COIN_VALUE_INCREASE_VERSION_1;
    /// <summary>
    /// Online regen seconds per level entry: ten values from 30 down to 21, one second apart.
    /// </summary>
    private static readonly int[] BONUS_ONLINE_REGEN_RATE_SECONDS_VERSION_1 = { 30, 29, 28, 27, 26, 25, 24, 23, 22, 21 };
    /// <summary>
    /// Offline counterpart: ten values from 270 down to 180, ten seconds apart.
    /// </summary>
    private static readonly int[] BONUS_OFFLINE_REGEN_RATE_SECONDS_VERSION_1 = { 270, 260, 250, 240, 230, 220, 210, 200, 190, 180 };
    /// <summary>
    /// Barrier durations: ten values from 30 up to 75, five apart.
    /// </summary>
    private static readonly float[] BONUS_BARRIER_DURATION_VERSION_1 = { 30f, 35f, 40f, 45f, 50f, 55f, 60f, 65f, 70f, 75f };
    private static readonly int[] BONUS_COIN_SHOWER_AMOUNT_VERSION_1;
    private static readonly int[] XP_BONUS_FOR_PRIZES_AND_SP_COINS_VERSION_1;
    private static readonly int[] BONUS_SPECIAL_DROP_FREQUENCY_MODIFIER_VERSION_1;
    private static readonly float[] BONUS_SAVE_COINS_FROM_GUTTER_PERCENT_CHANCE_VERSION_1;
    private static readonly float[] BONUS_SAVE_PRIZES_FROM_GUTTER_PERCENT_CHANCE_VERSION_1;
    private static readonly int[] BONUS_COIN_REGEN_LIMIT_AB_TEST_START_45_VERSION_1;
    /// <summary>
    /// The regen limit table in use: ten values from 40 up to 49.
    /// </summary>
    private static readonly int[] BONUS_COIN_REGEN_LIMIT_AB_TEST_START_40_VERSION_1 = { 40, 41, 42, 43, 44, 45, 46, 47, 48, 49 };
    private static readonly float[] GIANT_COIN_PRIZE_SPAWN_DISTANCE_MULTIPLIER_VERSION_1;
    private static readonly float[] CHANCE_TO_SPAWN_PRIZE_WHEN_COLLECTING_GIANT_COIN_VERSION_1;
    private static readonly int[] GIANT_COIN_BONUS_SPECIAL_COINS_VERSION_1;
    private static readonly float[] CHANCE_TO_CHANGE_BASIC_TO_SILVER_ON_LANDING_VERSION_1;
    private static readonly int[] EXTRA_COINS_AFTER_GIANT_VERSION_1;

    //Version 2
    private static readonly int[] BONUS_RED_COIN_VALUE_INCREASE_VERSION_2;
    private static readonly int[] BONUS_BLUE_COIN_VALUE_INCREASE_VERSION_2;
    private static readonly int[] BONUS_LIGHTBLUE_COIN_VALUE_INCREASE_VERSION_2;
    private static readonly int[] BONUS_SILVER_COIN_VALUE_INCREASE_VERSION_2;
    private static readonly int[] BONUS_GIANT_COIN_VALUE_INCREASE_VERSION_2;
    private static readonly int[] BONUS_XP_COIN_VALUE_INCREASE_VERSION_2;
    private static readonly int[] BONUS_GC_COIN_VALUE_INCREASE_VERSION_2;
    private static readonly int[] BONUS_ONLINE_REGEN_RATE_SECONDS_VERSION_2;
    private static readonly int[] BONUS_OFFLINE_REGEN_RATE_SECONDS_VERSION_2;
    private static readonly float[] BONUS_BARRIER_DURATION_VERSION_2;
    private static readonly int[] BONUS_COIN_SHOWER_AMOUNT_VERSION_2;
    private static readonly int[] XP_BONUS_FOR_PRIZES_AND_SP_COINS_VERSION_2;
    private static readonly int[] BONUS_SPECIAL_DROP_FREQUENCY_MODIFIER_VERSION_2;
    private static readonly float[] BONUS_SAVE_COINS_FROM_GUTTER_PERCENT_CHANCE_VERSION_2;
    private static readonly float[] BONUS_SAVE_PRIZES_FROM_GUTTER_PERCENT_CHANCE_VERSION_2;
    private static readonly int[] BONUS_COIN_REGEN_LIMIT_VERSION_2;
    private static readonly float[] GIANT_COIN_PRIZE_SPAWN_DISTANCE_MULTIPLIER_VERSION_2;
    private static readonly float[] CHANCE_TO_SPAWN_PRIZE_WHEN_COLLECTING_GIANT_COIN_VERSION_2;
    private static readonly int[] GIANT_COIN_BONUS_SPECIAL_COINS_VERSION_2;
    private static readonly float[] CHANCE_TO_CHANGE_BASIC_TO_SILVER_ON_LANDING_VERSION_2;
    private static readonly int[] EXTRA_COINS_AFTER_GIANT_VERSION_2;
    private static readonly int[] SILVER_BURST_COINS_TO_SPAWN;
    private static readonly int[] BONUS_SILVER_BURST_COIN_VALUE_INCREASE;

    private int m_version;

    private Bonus<float> m_coin_regen_rate;
    /// <summary>
    /// This one and the next three are created in init_bonus_lookup_tables; the regen properties
    /// and start read them, so init must run first.
    /// </summary>
    private Bonus<int> m_coin_regen_rate_offline_seconds;
    private Bonus<int> m_coin_regen_rate_online_seconds;
    private Bonus<int> m_coin_regen_limit;
    private Bonus<float> m_barrier_duration;
    private Bonus<int> m_silver_burst;

    private Bonus<int> m_special_coin_reward;
    private Bonus<int> m_special_coin_reward_red;
    private Bonus<int> m_special_coin_reward_blue;
    private Bonus<int> m_special_coin_reward_light_blue;
    private Bonus<int> m_special_coin_reward_silver;
    private Bonus<int> m_special_coin_reward_silver_burst;
    private Bonus<int> m_special_coin_reward_giant;
    private Bonus<int> m_special_coin_reward_reward_xp;
    private Bonus<int> m_special_coin_reward_game_center;

    private Bonus<int> m_special_drop_frequency_modifier;

    private Bonus<float> m_save_from_gutter;
    private Bonus<float> m_save_coin_from_gutter;
    private Bonus<float> m_save_prize_from_gutter;

    private Bonus<int> m_coin_shower;
    private Bonus<int> m_xp_bonus;

    private Bonus<int> m_giant_coin_reward;
    private Bonus<float> m_giant_coin_reward_prize_spawn_distance_multiplier;
    private Bonus<float> m_giant_coin_reward_chance_to_spawn_prize;
    private Bonus<int> m_giant_coin_reward_bonus_special_coins;

    private Bonus<float> m_chance_to_change_basic_to_silver_on_landing;

    private Bonus<int> m_extra_coins_after_giant_bonus;

    private int m_num_bonuses_unlocked;


    /// <summary>
    /// Always version 1; init calls it before anything reads the level tables.
    /// </summary>
    public void determine_version()
    {
        Version = BONUS_SYSTEM_VERSION_1;
    }
    /// <summary>
    /// Names each bonus, gives it its version 1 table, then pushes the current levels in; init
    /// calls it after load_all_bonus_levels so those are the saved levels.
    /// </summary>
    private void init_bonus_lookup_tables()
    {
        m_coin_regen_rate_online_seconds = new Bonus<int>("coin_regen_rate_online_seconds");
        m_coin_regen_rate_offline_seconds = new Bonus<int>("coin_regen_rate_offline_seconds");
        m_coin_regen_limit = new Bonus<int>("coin_regen_limit");
        m_barrier_duration = new Bonus<float>("barrier_duration");

        m_coin_regen_rate_online_seconds.LookupTable = BONUS_ONLINE_REGEN_RATE_SECONDS_VERSION_1;
        m_coin_regen_rate_offline_seconds.LookupTable = BONUS_OFFLINE_REGEN_RATE_SECONDS_VERSION_1;
        m_coin_regen_limit.LookupTable = BONUS_COIN_REGEN_LIMIT_AB_TEST_START_40_VERSION_1;
        m_barrier_duration.LookupTable = BONUS_BARRIER_DURATION_VERSION_1;

        update_regen_bonuses();
    }

    // The regen bonuses take the values of their bonus levels.
    private void update_regen_bonuses()
    {
        // Online and offline regen seconds both follow the one CoinRegenRate level.
        m_coin_regen_rate_online_seconds.on_level_changed_listener(get_bonus_level(Type.CoinRegenRate));
        m_coin_regen_rate_offline_seconds.on_level_changed_listener(get_bonus_level(Type.CoinRegenRate));
        // The regen limit and barrier bonuses each follow their own level.
        m_coin_regen_limit.on_level_changed_listener(get_bonus_level(Type.CoinRegenLimit));
        m_barrier_duration.on_level_changed_listener(get_bonus_level(Type.BarrierDuration));
    }

    // Seconds between two regenerated coins while the game runs, and while it is away.
    public int CoinRegenRateOnlineSeconds { get { return m_coin_regen_rate_online_seconds.Value; } }
    public int CoinRegenRateOfflineSeconds { get { return m_coin_regen_rate_offline_seconds.Value; } }

    // The coins up to which they regenerate.
    public int CoinRegenLimit { get { return m_coin_regen_limit.Value; } }

    /// <summary>
    /// Must run once before start: the Bonus objects start uses are created here.
    /// </summary>
    public void init(Machine machine, Spawner spawner, ItemHandler item_handler, Sound sound)
    {
        determine_version();
        // Read already here for the regen values of the time-away grant, given before start()
        load_all_bonus_levels();
        init_bonus_lookup_tables();

        // Saving on pause and force-quit also persists levels changed without should_save.
        GlobalEventDelegateList delegate_list = EventManager.get_global_event_delegate_list();
        delegate_list.on_application_pause_event += on_application_pause_listener;
        delegate_list.on_application_force_quit_event += on_application_quit_listener;
    }

    // Starts the bonus system for the game state, with the bonus levels saved before.
    public void start(State state)
    {
        // Each call to start adds another handler to m_barrier_duration.on_changed_event below.
        m_state = state;

        // The game state's barrier duration follows the bonus
        m_barrier_duration.on_changed_event += m_state.barrier_trigger_duration.on_changed_listener;

        // Reads the saved levels again; for any type with a saved key, the saved level replaces
        // one set in memory since init without saving.
        load_all_bonus_levels();

        update_regen_bonuses();
        // Copies the barrier value directly, so the state has it whether or not the update above
        // raised on_changed_event.
        m_state.barrier_trigger_duration.Value = m_barrier_duration.Value;
    }

    /// <summary>
    /// Types never set or loaded read as 0, as every type does on a fresh install.
    /// </summary>
    public int get_bonus_level(Type type)
    {
        int level;

        if (m_bonus_levels.TryGetValue(type, out level))
        {
            return level;
        }

        return 0;
    }

    public void set_bonus_level(Type type, int level)
    {
        // Stores only in memory; callers save through double_bonus, reset_bonus or the pause and
        // quit listeners.
        m_bonus_levels[type] = level;

        // Refreshes all four bonuses whatever the type, so their values track every level change.
        update_regen_bonuses();
    }

    // Doubles the bonus level (0 goes to 1), saving it when should_save is set.
    public void double_bonus(Type type, bool should_save)
    {
        // Example: level 3 becomes 6 and level 0 becomes 1 through the Max; a negative level, or a
        // doubling that overflows int and wraps negative, also ends at 1.
        set_bonus_level(type, Mathf.Max(1, get_bonus_level(type) * 2));

        if (should_save)
        {
            save_bonus_level(type);
        }
    }

    // Sets the bonus level back to 0, saving it when should_save is set.
    public void reset_bonus(Type type, bool should_save)
    {
        set_bonus_level(type, 0);

        if (should_save)
        {
            save_bonus_level(type);
        }
    }

    private void save_bonus_level(Type type)
    {
        // Writes the in-memory level, 0 for a type never set.
        PlayerPrefs.SetInt(BONUS_LEVEL_SAVE_KEY_PREFIX + type, get_bonus_level(type));
    }

    // Puzzle counter rate modifier: the special drop frequency bonus level.
    public int get_puzzle_count()
    {
        return get_bonus_level(Type.SpecialDropFrequencyModifier);
    }

    // Counts a coin collected by the machine.
    public void process_machine_coin(Coin coin)
    {
        // Every coin's value counts toward the total, copper included; only non-copper coins raise
        // prize_coins_collected.
        m_total_coins_collected += coin.Value;

        if (coin._type != Coin.Type.COPPER)
        {
            ++prize_coins_collected;
        }

        // Written on every coin, so both counters persist without waiting for the pause or quit
        // save.
        PlayerPrefs.SetString(TOTAL_COINS_COLLECTED_SAVE_KEY, m_total_coins_collected.ToString());
        PlayerPrefs.SetInt(PRIZE_COINS_COLLECTED_SAVE_KEY, prize_coins_collected);
    }

    /// <summary>
    /// The running total also saved under TOTAL_COINS_COLLECTED_SAVE_KEY.
    /// </summary>
    public long get_total_coins_stat_value_for_leaderboard_and_achievements()
    {
        return m_total_coins_collected;
    }

    // The bonus levels saved before, and the coins collected kept with them.
    private void load_all_bonus_levels()
    {
        // A type with no saved key keeps whatever level it already has in memory.
        foreach (Type type in System.Enum.GetValues(typeof(Type)))
        {
            string save_key = BONUS_LEVEL_SAVE_KEY_PREFIX + type;

            if (PlayerPrefs.HasKey(save_key))
            {
                m_bonus_levels[type] = PlayerPrefs.GetInt(save_key);
            }
        }

        // A missing key reads as "0"; a stored string that is not a number makes long.Parse throw
        // a FormatException.
        m_total_coins_collected = long.Parse(PlayerPrefs.GetString(TOTAL_COINS_COLLECTED_SAVE_KEY, "0"));
        prize_coins_collected = PlayerPrefs.GetInt(PRIZE_COINS_COLLECTED_SAVE_KEY, 0);
    }

    public void save_all_bonus_levels()
    {
        // Only types present in the dictionary, those set or loaded, get saved; untouched types
        // get no key and keep reading 0.
        foreach (Type type in m_bonus_levels.Keys)
        {
            save_bonus_level(type);
        }
    }

    /// <summary>
    /// Saves on every pause notification, whatever session_ending says.
    /// </summary>
    private void on_application_pause_listener(bool session_ending)
    {
        save_all_bonus_levels();
    }

    private void on_application_quit_listener()
    {
        save_all_bonus_levels();
    }

    private void calc_bonuses_unlocked_listener(int level)
    {
    }

    public void calc_bonuses_unlocked()
    {
    }

    /// <summary>
    /// Conditional("DEBUG") drops every call to this method from builds without the DEBUG symbol.
    /// </summary>
    [System.Diagnostics.Conditional("DEBUG")]
    public void debug_log_bonus_system_values()
    {
        Debug.Log("Bonus system version " + m_version + ": coins collected " + m_total_coins_collected + ", prize coins collected " + prize_coins_collected);
        Debug.Log("Bonus system values: coin regen limit " + CoinRegenLimit + ", regen seconds online " + CoinRegenRateOnlineSeconds + ", offline " + CoinRegenRateOfflineSeconds + ", barrier duration " + m_barrier_duration.Value);

        foreach (System.Collections.Generic.KeyValuePair<Type, int> bonus_level in m_bonus_levels)
        {
            Debug.Log("Bonus system level of " + bonus_level.Key + ": " + bonus_level.Value);
        }
    }

}
