using UnityEngine;

/// <summary>
/// Game Center Items are typically big coins.  They collect when the player flies into them, and are destroyed when dropped
/// centerstage.
/// </summary>
public class GameCenterItemHandler : MonoBehaviour
{
    private const string GAME_CENTER_REWARD_COLLECTED_MESSAGE = " GC Coins Collected";
    private const string GAME_CENTER_OBJ_COLLECTED_SAVE_KEY = "gc_obj_collected";
    private const float REWARD_MESSAGE_DURATION = 1.2f;
    private const float ACHIEVEMENT_UNLOCKED_DURATION_A = 2.0f;
    private const float ACHIEVEMENT_UNLOCKED_DURATION_B = 1.0f;

    private static readonly int[] GAME_CENTER_ACHIEVEMENT_LEVELS = null;

    public static bool GameCenterPopupActive
    {
        set
        {
            _privateGameCenterPopupActiveProperty.Value = value;
        }
    }

    static readonly EZData.Property<bool> _privateGameCenterPopupActiveProperty = new EZData.Property<bool>();

    // Achievement kinds of get_id_list_for_type.
    public const int PRIZE = 0;
    public const int COINS = 1;

    // Achievement ids with the count that unlocks each, in rising order; the scene sets them.
    // Coin achievements count Game Center objects collected, prize achievements prize coins.
    [SerializeField] private string[] m_coin_achievement_ids = new string[0];
    [SerializeField] private int[] m_coin_achievement_levels = new int[0];
    [SerializeField] private string[] m_prize_achievement_ids = new string[0];
    [SerializeField] private int[] m_prize_achievement_levels = new int[0];
    [SerializeField] private string m_coins_leaderboard_id = null;

    private int m_game_center_objects_collected;
    private ItemHandler m_item_handler;

    // Stats given by set_ids, and the first achievement of each kind not yet unlocked.
    private int m_prize_coins_collected;
    private long m_total_coins;
    private int m_next_coin_achievement_index;
    private int m_next_prize_achievement_index;

    public string coins_leaderboard_id
    {
        get { return m_coins_leaderboard_id; }
    }

    public void init(ItemHandler item_handler)
    {
        m_item_handler = item_handler;

        m_game_center_objects_collected = SaveLoad.get_int(GAME_CENTER_OBJ_COLLECTED_SAVE_KEY, 0);
    }

    public void game_center_object_recieved()
    {
    }

    private void apply_coin_award(int amount)
    {
    }

    // The ids of every achievement of the kind (PRIZE or COINS).
    public string[] get_id_list_for_type(int achievement_type)
    {
        if (achievement_type == PRIZE)
        {
            return (string[])m_prize_achievement_ids.Clone();
        }

        return (string[])m_coin_achievement_ids.Clone();
    }

    // Takes the player's stats and skips the achievements they have already unlocked.
    public void set_ids(int prize_coins_collected, long total_coins)
    {
        m_prize_coins_collected = prize_coins_collected;
        m_total_coins = total_coins;
        m_next_prize_achievement_index = count_levels_reached(m_prize_achievement_levels, prize_coins_collected);
        m_next_coin_achievement_index = count_levels_reached(m_coin_achievement_levels, m_game_center_objects_collected);
    }

    // The id of the next coin achievement when gc_objs_collected reaches it, else null.
    public string get_next_coin_achievement_id(int gc_objs_collected)
    {
        m_game_center_objects_collected = gc_objs_collected;

        return get_next_achievement_id(m_coin_achievement_ids, m_coin_achievement_levels, ref m_next_coin_achievement_index, gc_objs_collected);
    }

    // The id of the next prize achievement when prize_coins_collected reaches it, else null.
    public string get_next_prize_achievement_id(int prize_coins_collected)
    {
        m_prize_coins_collected = prize_coins_collected;

        return get_next_achievement_id(m_prize_achievement_ids, m_prize_achievement_levels, ref m_next_prize_achievement_index, prize_coins_collected);
    }

    // Reports every achievement the player's stats have reached, and the coins score.
    public void update_achievements()
    {
        report_reached_achievements(m_coin_achievement_ids, m_coin_achievement_levels, m_game_center_objects_collected);
        report_reached_achievements(m_prize_achievement_ids, m_prize_achievement_levels, m_prize_coins_collected);

        if (!string.IsNullOrEmpty(m_coins_leaderboard_id))
        {
            GameCenterBinding.reportScore(m_total_coins, m_coins_leaderboard_id);
        }
    }

    private static string get_next_achievement_id(string[] ids, int[] levels, ref int next_index, int count)
    {
        if (next_index >= ids.Length || next_index >= levels.Length || count < levels[next_index])
        {
            return null;
        }

        string id = ids[next_index];
        ++next_index;

        return id;
    }

    private static int count_levels_reached(int[] levels, int count)
    {
        int levels_reached = 0;

        while (levels_reached < levels.Length && count >= levels[levels_reached])
        {
            ++levels_reached;
        }

        return levels_reached;
    }

    private static void report_reached_achievements(string[] ids, int[] levels, int count)
    {
        for (int index = 0; index < ids.Length && index < levels.Length; index++)
        {
            if (count >= levels[index])
            {
                GameCenterBinding.reportAchievement(ids[index], 100);
            }
        }
    }
}
