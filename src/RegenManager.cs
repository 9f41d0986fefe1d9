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

    public event Action<int, ScreenType> on_offline_regen_event = delegate{};
    public event Action on_before_online_regen_event = delegate { };
    public event Action on_online_regen_event = delegate { };
    public event Action<int> on_regen_timer_update_event = delegate { };

    public bool SingleRegenRateEnabled
    {
        set { m_single_regen_rate = value; }
    }

    public void init(BonusSystem bonus_system, LevelBonusManager level_bonus_manager, ItemHandler item_handler)
    {
        m_bonus_system = bonus_system;
        m_level_bonus_manager = level_bonus_manager;
        m_item_handler = item_handler;

        m_single_regen_rate = false;
    }

    private void on_application_resume_listener(bool start_new_session)
    {
        if (start_new_session)
        {
            AudienceTestManager<double>.Instance.on_test_active_event -= SingleRegenListenerTest;
            AudienceTestManager<double>.Instance.on_test_active_event += SingleRegenListenerTest;
        }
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
