using UnityEngine;

/// <summary>
/// A reward trigger detects collisions with Tippable Plates on Hit it rich. It is used by the Game Center
/// Accomplishments and Bumpers and Let's Make a Deal object triggers.
/// These triggers can't be placed on Hit it Rich's PC as it may not be at the same position as any of
/// the "Regular" Tippable Plates. The Metrics Event Name is used for GameAnalytics and Amplitude reporting.
/// Rewards can be Earned
/// </summary>
public class RewardTrigger : MonoBehaviour
{
    //Reward Constants
    public const string REWARD_TYPE_COIN = "CoinReward";
    public const string REWARD_TYPE_XP = "XpReward";
    public const string REWARD_TYPE_DOZER_DOLLAR = "DozerDollarReward";

    //Serialized Vars
    [SerializeField] private string m_reward_name;
    [SerializeField] private int[] m_coins;
    [SerializeField] private int[] m_xp;
    [SerializeField] private int[] m_dozer_dollars;
    [SerializeField] private DozerDollarManager.EarnType m_dozer_dollar_earn_type;
    [SerializeField] private string m_metrics_event_name;

    //Emitter Vars
    private static Progression s_progression;
    private static ItemHandler m_item_handler;
    private static DozerDollarManager s_dozer_dollar_manager = null;

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    private void validity_checks()
    {
    }

    void Awake()
    {
    }

    //While a reward trigger is actively in the scene, it should continuously check for score changes and give rewards. 
    //Allows for rewards being given programmatically because of login, random prize events, etc.
    void OnEnable()
    {
    }

    /// <summary>
    /// Initalize any data needed to give rewards. This needs to be called when the icons update to pick up and progression changes
    /// that happened while the trigger objects were inactive.
    /// </summary>
    private void init()
    {
    }

    /// <summary>
    /// Set handlers used by all instances of the reward trigger component.
    /// </summary>
    public static void set_reward_handlers(DozerDollarManager dozer_dollar_manager, Progression progression, ItemHandler item_handler)
    {
    }

    private void give_rewards_internal(DozerDollarManager dozer_dollar_manager, Progression progression, DozerDollarManager.EarnType dozer_dollar_earn_type, string dozer_dollar_metric_event_display_name, int reward_level)
    {
    }

    public static void give_reward(GameObject game_object, int reward_level)
    {
    }
}
