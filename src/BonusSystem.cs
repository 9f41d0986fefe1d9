using UnityEngine;
using EZDataDefines;

public class BonusSystem
{
    private const int UNLIMITED_ONLINE_REGEN_LIMIT_COLLECTION_BONUS_TIER_VERSION_1 = 7;

    public static int BONUS_SYSTEM_VERSION_2;
    public static int BONUS_SYSTEM_VERSION_1;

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
        SilverBurst
    }

    public int Version
    {
        set
        {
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
    private static readonly int[] BONUS_ONLINE_REGEN_RATE_SECONDS_VERSION_1;
    private static readonly int[] BONUS_OFFLINE_REGEN_RATE_SECONDS_VERSION_1;
    private static readonly float[] BONUS_BARRIER_DURATION_VERSION_1;
    private static readonly int[] BONUS_COIN_SHOWER_AMOUNT_VERSION_1;
    private static readonly int[] XP_BONUS_FOR_PRIZES_AND_SP_COINS_VERSION_1;
    private static readonly int[] BONUS_SPECIAL_DROP_FREQUENCY_MODIFIER_VERSION_1;
    private static readonly float[] BONUS_SAVE_COINS_FROM_GUTTER_PERCENT_CHANCE_VERSION_1;
    private static readonly float[] BONUS_SAVE_PRIZES_FROM_GUTTER_PERCENT_CHANCE_VERSION_1;
    private static readonly int[] BONUS_COIN_REGEN_LIMIT_AB_TEST_START_45_VERSION_1;
    private static readonly int[] BONUS_COIN_REGEN_LIMIT_AB_TEST_START_40_VERSION_1;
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


    public void determine_version()
    {
    }
    private void init_bonus_lookup_tables()
    {
    }

    public void init()
    {
    }

    private void load_all_bonus_levels()
    {
    }

    private void save_all_bonus_levels()
    {
    }

    private void on_application_pause_listener(bool session_ending)
    {
    }

    private void on_application_quit_listener()
    {
    }

    private void calc_bonuses_unlocked_listener(int level)
    {
    }

    public void calc_bonuses_unlocked()
    {
    }

    [System.Diagnostics.Conditional("DEBUG")]
    public void debug_log_bonus_system_values()
    {

    }

}
