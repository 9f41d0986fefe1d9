using UnityEngine;
using System.Collections;

public partial class AdMobScript : MonoBehaviour
{
    private const float MIN_TIME_BETWEEN_CREATE_BANNER = 10.0f;
    private const float MIN_CREATE_BANNER_YIELD = 0.1f;

    private static bool s_show_banner_on_receive_ad = false;
    private static float s_time_of_last_create_banner = 0.0f;
    private static bool s_create_banner_called = false;
    private bool m_init_admob_coroutine_active = false;

    // ============================================================================================

    private void Awake()
    {
        // Dispatcher setup
        ConnectionMonitor.on_connection_changed_event += on_connection_changed_listener;
    }

    private static bool s_banner_received = false;
    private void received_ad_listener()
    {
        s_banner_received = true;
        if (s_show_banner_on_receive_ad)
        {
            show_banner();

            s_show_banner_on_receive_ad = false;
        }
    }

    private void failed_to_receive_ad_listener(string error)
    {
        s_banner_received = false;
    }

    private void init_admob()
    {
        AndroidAdMobInterface.initialize();
    }

    private void on_connection_changed_listener(bool is_connected)
    {
        if (is_connected && s_create_banner_called)
        {
            // We're online and we've attempted to create a banner but failed at some point - try to create it again.
            StartCoroutine(init_and_create_banner_coroutine());
        }
    }

    public static void set_banner_visible(bool visible)
    { 
        if (ConnectionMonitor.is_connected)
        {
            if (visible)
            {
                show_banner();
            }
            else
            {
                hide_banner();
            }
        }
    }

    private static void hide_banner()
    {
        AndroidAdMobInterface.hideBanner();
    }

    private static void show_banner()
    {
        AndroidAdMobInterface.showBanner();
    }

    private static void init_plugin(string id)
    {
        AndroidAdMobInterface.initializeWithAppId(id);
    }

    public static void destroy_banner()
    {
        AndroidAdMobInterface.destroyBanner();
    }

    private static void create_banner()
    {
        AndroidAdMobInterface.createBanner();
    }

    /// <summary>
    /// Tells the ad plug-in, before a banner is created, whether the player bought remove-ads.
    /// </summary>
    private static void append_ad_manager_application_purchased_info_ext()
    {
        bool application_purchased = PlayerPrefs.GetInt(IAPOfferActionRemoveAds.REMOVE_ADS_PURCHASED_PLAYER_PREF_KEY, 0) != 0;
        AndroidAdMobInterface.appendApplicationPurchasedInfo(application_purchased);
    }

    IEnumerator init_and_create_banner_coroutine()
    {
        // There's a bug in Admob for Android version 9.4.0 where a second initialization call
        // after the plugin has already initialized will cause the plugin to freeze. Let's add
        // some safety to guard against this scenario.
        if (m_init_admob_coroutine_active)
        {
            yield break;
        }

        m_init_admob_coroutine_active = true;

        init_admob();

        yield return new WaitForSeconds(MIN_CREATE_BANNER_YIELD);
        if (Time.time - s_time_of_last_create_banner < MIN_TIME_BETWEEN_CREATE_BANNER)
        {
            yield return new WaitForSeconds(MIN_TIME_BETWEEN_CREATE_BANNER);
        }
        s_time_of_last_create_banner = Time.time;

        append_ad_manager_application_purchased_info_ext();
        create_banner();

        m_init_admob_coroutine_active = false;
    }

    // These debug functions are needed because I can't call a coroutine from the developer menu.
    public void init_admob_debug()
    {
        init_admob();
    }
    public static void create_banner_debug()
    {
        AndroidAdMobInterface.createNonSmartBanner();
    }
}
