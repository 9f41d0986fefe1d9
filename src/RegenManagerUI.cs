/*
 * Copies RegenManager's events into static, data-bound Property values. init subscribes the static
 * handlers. After that, each timer tick sets the seconds remaining and the time text, an offline
 * regen sets the coins text and may choose the next screen, and each online regen plays a sound.
 * Every public setter writes only to its private Property.
 */
using EZData;
using UnityEngine;

public class RegenManagerUI : MonoBehaviour
{
    private static RegenManager s_regen_manager = null;
    private static TutorialPopup s_tutorial_popup;

    private const float COIN_REGEN_SOUND_DELAY_ANDROID = 0.75f;
    private const float COIN_REGEN_SOUND_DELAY_IPHONE = 0.25f;
    private const float COIN_REGEN_SOUND_DELAY_IPAD = 1.25f;
    
    /// <summary>
    /// Each Property is created once as static readonly; its public setter replaces only the Value.
    /// </summary>
    private static readonly Property<int> _privateCoinRegenSecondsRemainingProperty = new Property<int>(0);
    public static int CoinRegenSecondsRemaining
    {
        set { _privateCoinRegenSecondsRemainingProperty.Value = value; }
    }

    private static readonly Property<string> _privateExpectedRegenTimeTextProperty = new Property<string>(string.Empty);
    public static string ExpectedRegenTimeText
    {
        set { _privateExpectedRegenTimeTextProperty.Value = value; }
    }

    private static readonly Property<string> _privateRegenLimitTextProperty = new Property<string>(string.Empty);
    public static string RegenLimitText
    {
        set { _privateRegenLimitTextProperty.Value = value; }
    }

    private static readonly Property<string> _privateOfflineRegenRateTextProperty = new Property<string>(string.Empty);
    public static string OfflineRegenRateText
    {
        set { _privateOfflineRegenRateTextProperty.Value = value; }
    }

    private static readonly Property<string> _privateOnlineRegenRateTextProperty = new Property<string>(string.Empty);
    public static string OnlineRegenRateText
    {
        set { _privateOnlineRegenRateTextProperty.Value = value; }
    }

    private static readonly Property<string> _privateCoinsRegeneratedTextProperty = new Property<string>(string.Empty);
    public static string CoinsRegeneratedText
    {
        set { _privateCoinsRegeneratedTextProperty.Value = value; }
    }

    private static readonly Property<bool> _privateSingleRegenRateProperty = new Property<bool>(false);
    public static bool SingleRegenRate
    {
        set { _privateSingleRegenRateProperty.Value = value; }
    }
    
    /// <summary>
    /// Needs a non-null RegenManager, since it subscribes to that manager's events straight away.
    /// Each call adds another set of handlers.
    /// </summary>
    public static void init(RegenManager regen_manager, TutorialPopup tutorial_popup)
    {
        s_regen_manager = regen_manager;
        s_regen_manager.on_regen_timer_update_event += update_regen_timer;
        s_regen_manager.on_offline_regen_event += update_regen_while_offline_info;
        s_regen_manager.on_online_regen_event += play_coin_regen_sound;

        s_tutorial_popup = tutorial_popup;
    }

    private static void play_coin_regen_sound()
    {
        Sound.instance.play_sfx(Sound.SoundFX.CoinRegenerating);
    }

    /// <summary>
    /// time is the regen timer's counter. The seconds remaining are
    /// Config.cross_session_regen_timer_delay minus time. For example, with a delay of 120 and time
    /// 30, the remaining value is 90.
    /// </summary>
    private static void update_regen_timer(int time)
    {
        if (s_regen_manager != null)
        {
            GameState state = GameState.instance;

            float tick = time;
            CoinRegenSecondsRemaining = (int)((Config.cross_session_regen_timer_delay - tick));

            bool should_show_regen_timer_ui = ((Config.cross_session_regen_timer_delay - tick) <= 0);

            // The time text is set only while time remains. At 0 or below, the previous text
            // stays.
            if ((Config.cross_session_regen_timer_delay - tick) > 0)
            {
                // The seconds are rounded up and then divided by 60 as integers, so the result is
                // whole minutes rounded down: 90 gives 1 and 59 gives 0.
                ExpectedRegenTimeText = Localization.formatTime(Mathf.CeilToInt(Config.cross_session_regen_timer_delay - tick) / 60);
            }
        }
    }

    public static void update_offline_time_to_regen_info()
    {
    }

    /// <summary>
    /// The coins text is always set. The next screen is chosen only when the target is valid,
    /// Config.per_day_prizespawn_when_offline is on and no online wait is pending. A Select target
    /// also needs at least one regenerated coin, so Select with 0 coins leaves next_screen
    /// unchanged. Any other target is set whatever the count.
    /// </summary>
    public static void update_regen_while_offline_info(int regened_coins, ScreenType screen_switch_target = ScreenType.Invalid)
    {
        CoinsRegeneratedText = Localization.localizeNumber(regened_coins);

        GameState state = GameState.instance;

        int coin_count = regened_coins;
        if (screen_switch_target != ScreenType.Invalid && Config.per_day_prizespawn_when_offline && GameState.instance.m_online_awaiting == false)
        {
            //if select screen, only show one receive screen at a time
            if (screen_switch_target == ScreenType.Select)
            {
                bool should_activate = true;
                if (coin_count > 0)
                {
                    //queue one receive_screen
                    if (should_activate)
                    {
                        state.next_screen = screen_switch_target;
                    }
                }
            }
            else
            {
                    state.next_screen = screen_switch_target;
            }
        }
    }
}
