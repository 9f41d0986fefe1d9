using UnityEngine;
using System;

public class RegenManager : MonoBehaviour
{
    private const string OFFLINE_REGEN_RATE_TEST_NAME = "OfflineRegenRateABTest";

    private BonusSystem m_bonus_system;
    private LevelBonusManager m_level_bonus_manager;
    private ItemHandler m_item_handler;
    
    private bool m_single_regen_rate;
    private bool m_regen_notification_scheduling_enabled = false;

    // The main regen timer: a coin each time it runs out, below the regen limit.
    private Timer m_regen_timer = new Timer();

    // Seconds the player was away before this start, from the time of the last save (none saved: away since ever).
    private double m_seconds_away = 0.0;

    public event Action<int, ScreenType> on_offline_regen_event = delegate{};
    public event Action on_before_online_regen_event = delegate { };
    public event Action on_online_regen_event = delegate { };
    public event Action<int> on_regen_timer_update_event = delegate { };

    public bool SingleRegenRateEnabled
    {
        set { m_single_regen_rate = value; }
    }

    public bool RegenNotificationSchedulingEnabled
    {
        get { return m_regen_notification_scheduling_enabled; }
    }

    // Seconds until the coins regenerated while away reach the regen limit (0 at it).
    public int SecondsUntilRegenLimit
    {
        get { return Math.Max(0, m_bonus_system.CoinRegenLimit - PlayerCoins) * (m_single_regen_rate ? m_bonus_system.CoinRegenRateOnlineSeconds : m_bonus_system.CoinRegenRateOfflineSeconds); }
    }

    public void init(BonusSystem bonus_system, LevelBonusManager level_bonus_manager, ItemHandler item_handler)
    {
        m_bonus_system = bonus_system;
        m_level_bonus_manager = level_bonus_manager;
        m_item_handler = item_handler;

        m_single_regen_rate = false;

        // Read before the start saves anew
        m_seconds_away = seconds_since_last_save();

        GlobalEventDelegateList delegate_list = EventManager.get_global_event_delegate_list();
        delegate_list.on_main_init_event += on_main_init_listener;
        delegate_list.on_application_resume_event += on_application_resume_listener;
        LevelBonusManager.on_level_bonus_rewarded_event += on_level_bonus_rewarded_listener;
    }

    // The saved game is loaded: the coins owed for the time away.
    public void give_idle_coin_rewards()
    {
        regen_for_time_away(m_seconds_away);
    }

    // The regen timer runs.
    private void on_main_init_listener(GameSpeed game_speed)
    {
        Config.cross_session_regen_timer_delay = m_bonus_system.CoinRegenRateOnlineSeconds;
        m_regen_timer.set_in_seconds(m_bonus_system.CoinRegenRateOnlineSeconds);
        m_regen_timer.start(true);
        m_regen_timer.subscribe_expiration_listener(on_regen_timer_listener);
    }

    // Seconds since the game was last saved; with no save, the player counts as away since ever.
    private static double seconds_since_last_save()
    {
        DateTime last_save_time;
        string last_save_time_text = PlayerPrefs.GetString(Progression.LAST_SAVE_TIME_SAVE_KEY, string.Empty);

        if (!DateTime.TryParse(last_save_time_text, null, System.Globalization.DateTimeStyles.RoundtripKind, out last_save_time))
        {
            return double.MaxValue;
        }

        return Math.Max(0.0, (DateTime.UtcNow - last_save_time).TotalSeconds);
    }

    private int PlayerCoins
    {
        get { return ItemStorage.cents_to_coins(ItemHandler.CoinIncome); }
    }

    // The coins that regenerated while the player was away, at the offline rate, up to the regen limit.
    private void regen_for_time_away(double seconds_away, ScreenType regen_info_screen = ScreenType.Invalid)
    {
        int regen_seconds = m_single_regen_rate ? m_bonus_system.CoinRegenRateOnlineSeconds : m_bonus_system.CoinRegenRateOfflineSeconds;
        int regened_coins = (int)Math.Min(seconds_away / regen_seconds, Math.Max(0, m_bonus_system.CoinRegenLimit - PlayerCoins));

        if (regened_coins > 0)
        {
            m_item_handler.add_coin_to_player(ItemStorage.coins_to_cents(regened_coins), "OfflineRegen");
        }

        on_offline_regen_event(regened_coins, regen_info_screen);
    }

    // The main regen timer runs below the regen limit and waits, wound back, at it.
    private void Update()
    {
        if (PlayerCoins >= m_bonus_system.CoinRegenLimit)
        {
            m_regen_timer.reset();
        }
        else
        {
            m_regen_timer.update();
        }

        on_regen_timer_update_event((int)m_regen_timer.TimeCounter);
    }

    // The main regen timer callback: one coin.
    private void on_regen_timer_listener()
    {
        on_before_online_regen_event();

        m_item_handler.add_coin_to_player(ItemStorage.coins_to_cents(1), "Regen");

        on_online_regen_event();
    }

    // A level's regen limit bonus raises the regen limit by one coin.
    private void on_level_bonus_rewarded_listener(LevelBonus.Type bonus_type)
    {
        if (bonus_type == LevelBonus.Type.RegenLimit)
        {
            m_bonus_system.set_bonus_level(BonusSystem.Type.CoinRegenLimit, m_bonus_system.get_bonus_level(BonusSystem.Type.CoinRegenLimit) + 1);
        }
    }

    private void on_application_resume_listener(bool start_new_session)
    {
        if (start_new_session)
        {
            AudienceTestManager<double>.Instance.on_test_active_event -= SingleRegenListenerTest;
            AudienceTestManager<double>.Instance.on_test_active_event += SingleRegenListenerTest;
        }

        // Back from the background, saved when it went there
        regen_for_time_away(seconds_since_last_save());
    }

    private void SingleRegenListenerTest(double score)
    {
        m_single_regen_rate = true;
    }

    // Turns the scheduling of the regen notifications on or off.
    public void check_regen_notification_scheduling(bool should_schedule)
    {
        m_regen_notification_scheduling_enabled = should_schedule;
    }

    //offline regen happens in main regen timer callback and does not use this function
    public void handle_offline_item_regen(ScreenType regen_info_screen = ScreenType.Invalid)
    {
    }
}
