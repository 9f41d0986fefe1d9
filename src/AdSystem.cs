/*
 * Decides when and from which provider interstitial ads are requested, rotates the in-house
 * cross-promotion banners on the main screen, and shows the rate-us dialog. init must run first
 * because it stores the Machine that the screen-change and pause listeners use, and it subscribes
 * them. internal_banner_setup must then build m_internal_ads, or refresh_ad_space_filler will
 * never show a banner. Screen changes, the idle timer in Update and new-session resumes all end in
 * show_interstitial or show_playhaven_content, which choose Chartboost or PlayHaven by platform,
 * patch flag, connectivity and a random roll. The static s_is_interstitial_active flag is shared
 * by both provider paths, so a second request is skipped while one is marked active; provider
 * callbacks and any input seen by the idle check in Update clear it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class AdSystem : MonoBehaviour {
    /// <summary>
    /// Preferences key written as false when the player presses the rate-us button, so the answer
    /// outlasts the session.
    /// </summary>
    private const string    SHOULD_ASK_FOR_REVIEW_SAVE_KEY                          = "should_ask_for_review";
    private const string    CHARTBOOST_CROSS_PROMO_PLACEMENT_ID                     = "coin_dozer_cp";  // Chartboost's Name for Cross Promo Interstitials.
    private const string    PLAYHAVEN_CROSS_PROMO_PLACEMENT_ID_SUFFIX               = "_cp";            // Playhaven's Suffix for Cross Promo Interstitials.
    private const string    CHARTBOOST_USER_CLICKED_AD_EVENT_RETURN_VALUE           = "click";          // Chartboost value for user touched link on an interstitial.
    private const int       SHOW_ADS_START_YEAR                                     = 2012;             // Year that Playhaven's Ads Start Showing.
    private const int       SHOW_ADS_START_MONTH                                    = 3;                // Month that Playhaven's Ads Start Showing.
    private const int       SHOW_ADS_START_DAY                                      = 14;               // Day that Playhaven's Ads Start Showing.
    private const int       SHOW_ADS_END_YEAR                                       = 2012;             // Year that Playhaven's Ads Stop Showing.
    private const int       SHOW_ADS_END_MONTH                                      = 4;                // Month that Playhaven's Ads Stop Showing.
    private const int       SHOW_ADS_END_DAY                                        = 30;               // Day that Playhaven's Ads Stop Showing.
    private const int       MAX_CHARTBOOST_INTERSTITIALS_ANDROID                    = 2;                // Max # of Chartboost interstitials we show on Android for non-fallback calls. Any more will be shown by Playhaven.
    /// <summary>
    /// show_chartboost_interstitial rolls 0 to 99 and tests percent &lt;= this value, so 71 of the
    /// 100 possible rolls take that branch when no earlier condition already did.
    /// </summary>
    private const int       NEW_SESSION_CHARTBOOST_INTERSTITIAL_PERCENTAGE          = 70;               // Percentage of New Session Interstitials that should show a Chartboost Ad.
    /// <summary>
    /// Update compares the idle counter with &gt;= and resets it to zero when it fires, so
    /// uninterrupted idling requests an interstitial every 90 seconds of frame time.
    /// </summary>
    private const float     IDLE_INTERSTITIAL_TIME                                  = 90f;              // Total time, in seconds, that the user idles on a screen before we offer a interstitial.
    private const float     MORE_GAMES_CONTENT_REQUEST_TIMEOUT                      = 5f;               // How long until we clear the more games content request lock.
    private const float     INTERSTITIAL_FAILURE_TIMEOUT                            = 20f;              // How long until an ad fails, we show another ad in its place.
    
    // Out of coins Interstitial Constants
    private const double    OUT_OF_COINS_INTERSTITIAL_ANDROID_COOLDOWN_IN_HOURS     = 11;               // Amount of time that must pass before the out of chips ad should show again.
    private const float     OUT_OF_COINS_INTERSTITIAL_ANDROID_WAIT_PERIOD_IN_SECONDS= 10;               // Amount of time that we wait after running out of chips before showing an ad.
    private const float     NO_COINS_INTERSTITIAL_WAIT_TIME                         = 80f;              // Amount of time we wait after we show one out of Coins Interstitial to show chartbost on ios.
    
    /// <summary>
    /// show_more_games maps each value to its own live-data placement key; Exit also requires that
    /// no interstitial is active and no free-spin trigger animation is playing.
    /// </summary>
    public enum MoreGamesPlacement {
        MainLeftSide,
        MainRightSide,
        Menu,
        Exit
    };

    /// <summary>
    /// Invalid is 0, so a serialized provider field never set in the inspector reads as Invalid.
    /// </summary>
    public enum InterstitialProvider {
        Invalid    = 0,
        Playhaven  = 1,
        Chartboost = 2
    };

    /// <summary>
    /// init_list_of_internal_ads matches banner GameObject names against these member names
    /// exactly, so renaming a member drops every banner with the old name from the rotation. The
    /// name also becomes the analytics event prefix and the argument that the application-link
    /// helpers pass on.
    /// </summary>
    public enum InternalAdType : int {
        Invalid              = 0,
        AdsRemoved           = 1,
        HorseFrenzy          = 2,
        FrogToss             = 3,
        PrizeClaw            = 4,
        Paplinko             = 5,
        CookieDozer          = 6,
        CoinDozerSeasons     = 7,
        CoinDozerWorldTour   = 8,
        CoinDozerPro         = 9,
        Songz                = 10,
        Moviez               = 11,
        GET_MORE_PUZZLE_PIECES = 12,
    }
    
    /// <summary>
    /// Serialized so the inspector can pair each provider with a weight; the class below groups
    /// these pairs per distribution.
    /// </summary>
    [System.Serializable]
	private class InterstitialProviderWeightData
	{
		[SerializeField] private InterstitialProvider 	m_provider;
		[SerializeField] private int					m_weight;
	};
	
	[System.Serializable]
	private class InterstitialProviderWeightDataPerDistribution
	{
		[SerializeField] private Config.DistributionType m_distribution;
		[SerializeField] private InterstitialProviderWeightData[] m_interstitial_provider_weights;
	};
	
	// Weights for choosing interstitial providers
	[SerializeField] private InterstitialProviderWeightDataPerDistribution[] m_interstitial_provider_weights_per_distribution;

    // Cool downs for the interstitials in seconds, used for global cooldown
    [SerializeField] private float m_global_interstitial_cooldown_in_seconds;
    
    // Rate Us Dialog Settings
    [SerializeField] private string m_rate_us_dialog_title		= "Rate Us!";
    [SerializeField] private string m_rate_us_dialog_question	= "If you enjoy playing this game, would you mind taking a moment to rate it?";   
    
    // Banner visibility
    [SerializeField] private GameObject             m_banner_collider;
    [SerializeField] private GameObject             m_banner;
    /// <summary>
    /// refresh_ad_space_filler advances the rotation only once the TimeManager seconds since
    /// m_time_of_last_interstitial reach this value. internal_banner_setup raises it to the banner
    /// count plus one when it is set lower.
    /// </summary>
    [SerializeField] private PlatformInt            m_internal_banner_cycle_time;
    /// <summary>
    /// Drives the ads-removed banner; internal_banner_setup calls its init before anything
    /// activates or deactivates it.
    /// </summary>
    [SerializeField] private NguiVisibilityBinding  m_ads_removed_banner_ngui_visibility_binding;

	/// <summary>
	/// Backing store for BannerIndex, kept as an EZData property so bound UI follows the current
	/// banner; -1 means the internal ads are switched off.
	/// </summary>
	private readonly EZData.Property<int> _privateBannerIndexProperty = new EZData.Property<int>();

    // interstitial event of what the ad displayed
    public static event Action <string> on_internal_ad_shown_event;

    // internal ad event for user tap
    public static event Action <InternalAdType> on_internal_ad_tapped_event;

    // interstitial event of if ad was clicked, from any provider
    public static event Action <InterstitialProvider> on_interstitial_clicked_event;

    // Flag for setting if ads are being displayed at the moment
    public static bool AreBannersTempDisabled { get; private set; }

    /// <summary>
    /// Takes -1 when inactive, otherwise 0 to m_internal_banner_count - 1, and is also the key used
    /// to look up m_internal_ads.
    /// </summary>
    private int BannerIndex {
        get { return this._privateBannerIndexProperty.GetValue(); }
        set { this._privateBannerIndexProperty.SetValue(value); }
    }

    // Static var to make sure a interstitial isn't already active
    private static bool s_is_interstitial_active = false;

    /// <summary>
    /// Read-only view of the shared flag; every show path checks the same static field before
    /// requesting content.
    /// </summary>
    public static bool IsInterstitialActive {
        get {
            return s_is_interstitial_active;
        }
        private set {
            s_is_interstitial_active = value;
        }
    }

    // Static variable to trackif we are in the middle of a more games request
    private static bool s_is_waiting_for_more_games_content = false;

    /// <summary>
    /// Update clears this flag once more than MORE_GAMES_CONTENT_REQUEST_TIMEOUT seconds have
    /// passed since the request timestamp.
    /// </summary>
    public static bool IsWaitingForMoreGamesContent {
        get {
            return s_is_waiting_for_more_games_content;
        }
        private set {
            s_is_waiting_for_more_games_content = value;
        }
    }

    // Timestamp of when the user pressed the more games button to check for failures
    private static float s_more_games_content_request_timestamp;

    // Ad Provider Info
    private string                                  m_playhaven_placement_id;

    // Interstitial on back button press
    private bool                                    m_show_interstitial_on_back_button_press;

    // Out of Coins Interstitial Variables
    private float                                   m_ios_time_since_last_no_coins_interstitial;
    /// <summary>
    /// Any nonzero value stops chartboost_error_handler_listener from starting the PlayHaven
    /// fallback.
    /// </summary>
    private int                                     m_no_coins_coroutine_population;

    // Internal Banner System
    private Dictionary<int, InternalAdType>         m_internal_ads;
    private float                                   m_idle_interstitial_counter;
    /// <summary>
    /// Set by the idle interstitial in Update and compared by refresh_ad_space_filler against the
    /// banner cycle time.
    /// </summary>
    private float                                   m_time_of_last_interstitial;
    /// <summary>
    /// Counts only the scene banners, not the extra AdsRemoved entry in m_internal_ads, so
    /// goto_next_internal_ad cycles over the scene banners alone.
    /// </summary>
    private int                                     m_internal_banner_count;
    /// <summary>
    /// Written by show_quota_adjusted_playhaven_content from its use_fallback argument and read
    /// when a Chartboost error arrives; because it is static, the last PlayHaven request decides
    /// it.
    /// </summary>
    private static bool                             s_use_interstitial_failure_fallback;
    /// <summary>
    /// Static switch set through set_idle_interstitial_counter_active; while it is false, Update
    /// neither counts idle time nor clears the active-interstitial flag.
    /// </summary>
    private static bool                             s_idle_interstitial_enabled;
    /// <summary>
    /// Becomes true only at the end of init_list_of_internal_ads; until then
    /// refresh_ad_space_filler does nothing.
    /// </summary>
    private bool                                    m_internal_banners_initialized;

    /// <summary>
    /// True between on_before_pause_event and on_after_pause_event; it blocks screen-change ads and
    /// keeps the idle counter at zero.
    /// </summary>
    private bool                                    m_is_during_pause;
    private bool                                    m_chartboost_failed_and_waiting;
    private bool                                    m_playhaven_failed_and_waiting;
    /// <summary>
    /// Gates both rate-us methods; clicked_rate_us_button_listener clears it.
    /// </summary>
    private bool                                    m_should_ask_for_review;
    private Machine                                 m_machine;
    private ShakeSystem                             m_shake_system;

    /// <summary>
    /// The Conditional attribute removes calls to this method from any build without UNITY_EDITOR
    /// defined, so the assert runs only in the editor.
    /// </summary>
    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    private void validity_checks() {
        Debug.Assert(
            this.m_internal_banner_cycle_time.has_valid_value(),
            "Internal banner cycle time has an invalid value."
        );
    }
    
    /// <summary>
    /// The scene's AdSystem, set in Awake; BannerCount hands its banners to it.
    /// </summary>
    public static AdSystem instance { get; private set; }

    /// <summary>
    /// Set by the game once the intro video info has arrived; until then Chartboost requests are
    /// dropped and PlayHaven requests wait for the intro video timeout.
    /// </summary>
    public static bool HasReceivedIntroVideoInfo { get; set; }

    private void Awake() {
        instance = this;
        reset_static_variables();
    }

    /// <summary>
    /// Static state outlives a scene reload, so Awake puts every shared flag back to its start value.
    /// </summary>
    private static void reset_static_variables() {
        s_is_interstitial_active                = false;
        s_is_waiting_for_more_games_content     = false;
        s_more_games_content_request_timestamp  = 0f;
        s_use_interstitial_failure_fallback     = false;
        s_idle_interstitial_enabled             = false;
        AreBannersTempDisabled                  = false;

        return;
    }

    /// <summary>
    /// Called by Main once the game is set up: players who bought remove-ads keep the banners
    /// hidden; everyone else gets the banners and the idle interstitial check.
    /// </summary>
    public void initialize_ad_if_player_can_see_ads() {
        // The game starts with no intro video, so its info is there once the game is set up.
        HasReceivedIntroVideoInfo = true;

        if (PlayerPrefs.GetInt(IAPOfferActionRemoveAds.REMOVE_ADS_PURCHASED_PLAYER_PREF_KEY, 0) != 0) {
            this.disable_ads();
        }
        else {
            this.enable_ads();
            set_idle_interstitial_counter_active(true);
        }

        return;
    }

    /// <summary>
    /// Started on Android when a Chartboost request fails: on the next frame, if the failure is
    /// still waiting, the back-button PlayHaven placement is shown in its place.
    /// </summary>
    private System.Collections.IEnumerator show_playhaven_interstitial_callback() {
        yield return null;

        if (this.m_chartboost_failed_and_waiting) {
            this.m_chartboost_failed_and_waiting = false;

            if (!String.IsNullOrEmpty(this.m_playhaven_placement_id)) {
                show_playhaven_content(this.m_playhaven_placement_id);
            }
        }
    }

    /// <summary>
    /// Stores the Machine and ShakeSystem, zeroes the idle counter and banner count, and subscribes
    /// the listeners. The connectivity and screen-change events use +=, so calling init twice
    /// subscribes those listeners twice.
    /// </summary>
    public void init(Machine machine, ShakeSystem shake_system)
    {
        this.validity_checks();

        this.m_idle_interstitial_counter              = 0;
        this.m_internal_banner_count                  = 0;
        this.m_machine                                = machine;
        this.m_shake_system                           = shake_system;

        // Apply the current offline state right away instead of waiting for the next connection
        // change.
        if (!ConnectionMonitor.is_connected) {
            on_connection_changed_listener(false);
        }
        ConnectionMonitor.on_connection_changed_event += on_connection_changed_listener;
    
        PreferencesBase prefs = SlotsPlayer.instance.prefs;
        PauseManager.register_before_pause_event(prefs.GetInt("new_state", 0) != 0, this.on_before_pause_event);
        PauseManager.register_after_pause_event(this.on_after_pause_event);

        // Screen changes drive both banner rotation and the interstitial shown after leaving the
        // slots screen.
        Menus.on_before_screen_change_event += this.on_before_screen_change_listener;

        // The moments an interstitial is asked for besides the idle check and screen changes: a new
        // session and running out of coins; the providers tell when theirs has closed.
        EventManager.get_global_event_delegate_list().on_application_resume_event += this.on_application_resume_listener;
        CoinDropSystem.on_out_of_coins_event += this.out_of_coins_interstitial_ios;
        ChartboostManager.didDismissInterstitialEvent += this.chartboost_did_dismiss_interstitital_listener;
        ChartboostManager.didFailToLoadInterstitialEvent += this.chartboost_error_handler_listener;
        PlayHavenManager.OnWillDisplayContent += this.playhaven_will_display_content_listener;
        PlayHavenManager.OnDismissContent += this.playhaven_dismissed_content_listener;
        PlayHavenManager.OnErrorContentRequest += this.playhaven_error_handler_listener;
    }

    // Remove ads if they purchased ads free
    public void on_remove_ads_purchased() {
        // Only hides the banners; interstitial requests go through their own paths and are not
        // blocked by this.
        this.disable_ads();
    }

    // Banner Init
    public void internal_banner_setup(GameObject[] internal_banners)
    {
        // Sanity checks
        for (int i = 0; i < internal_banners.Length; i++)
        {
            // A null entry aborts setup before any state changes, so m_internal_ads stays unbuilt
            // and refresh_ad_space_filler keeps doing nothing; Debug.Break pauses the editor at
            // this point.
            if(internal_banners[i] == null)
            {
                Debug.LogError("Internal Banner "+i+" null. Please fill out Banner Array.");
                Debug.Break();
                return;
            }
        }

        // Internal Advertising
        this.m_internal_banner_count = internal_banners.Length;

        // Sanity checks
        int num_all_banners = this.m_internal_banner_count + 1; // The +1 is for the ads removed banner.

        // Worked case: 4 banners give num_all_banners 5, so a cycle time of 3 is raised to 5.
        // init_list_of_internal_ads repeats this check and then finds it already satisfied.
        if (this.m_internal_banner_cycle_time.Value < num_all_banners) {
            Debug.LogError("Not setup to display advert banners multiple times. Making sure " + num_all_banners +" banners display every " + num_all_banners + " scene changes.");
            this.m_internal_banner_cycle_time.Value = num_all_banners;
        }

        // Builds the index-to-ad map, sets BannerIndex to 0 and may show the first banner; the
        // branches below then set BannerIndex back to -1.
        this.init_list_of_internal_ads(internal_banners);

        // Note: This line needs to be before the else block in case ads are re-enabled after being disabled.
        this.m_ads_removed_banner_ngui_visibility_binding.init();
        this.m_banner_collider.SetActive(true);

        // The explicit cast throws InvalidCastException if the machine's bonus game is not a
        // Bonus.
        Bonus bonus = (Bonus)this.m_machine.get_bonus_game();
        if (bonus.AdsDisabled == false)
        {
            // Show the banner, internal ads start hidden
            this.m_banner.SetActive(true);
            // Both branches leave the internal ads off with BannerIndex at -1 and differ only in
            // whether the main banner object is shown; the next rotation step turns -1 into 0.
            this.set_internal_ad_active(false);
		}
        else
        {
            // Hide all other Banners
            this.m_banner.SetActive(false);
            this.set_internal_ad_active(false);
        }
    }    

    // Enables / Disables the internal ad system
    public void set_internal_ad_active(bool active) {
		// Turning on keeps an existing index and maps -1 to 0.
		if (active) {
            this.BannerIndex = Mathf.Max(this.BannerIndex, 0);
        }
        else {
            this.BannerIndex = -1;
		}
    }
	
    // Advances the internal banner rotation by one
    public void goto_next_internal_ad() {
        // Only cycle if we have Internal Ad Banners
        if (this.m_internal_banner_count > 0) {
            // With 3 banners the index runs 0, 1, 2, 0, and from -1 it goes to 0. With no banners
            // the index is left unchanged.
            this.BannerIndex = (this.BannerIndex + 1) % (this.m_internal_banner_count);
        }
    }
    
    /// <summary>
    /// m_banner is null-checked but the visibility binding is not, so the binding must be assigned
    /// in the inspector.
    /// </summary>
    private void hide_ads() {
        if (this.m_banner != null) {
            this.m_banner.SetActive(false);
        }
        this.m_ads_removed_banner_ngui_visibility_binding.deactivate();
    }

    public void show_ads() {
        if (this.m_banner != null) {
            this.m_banner.SetActive(true);
        }
        this.m_ads_removed_banner_ngui_visibility_binding.activate();
    }
    
    // Disables any and all ad related display / functionality.
    public void disable_ads() {
        this.hide_ads();
    }

    // Enables any and all ad related display / functionality.
    public void enable_ads() {
        this.show_ads();
    }

    // Call this when we send a request for more games, we will never show a fallback if we fail now.
    private static void set_more_games_content_request_status(bool content_request_pending) {
        // This fixes an issue where if they pressed more games on accident we show an ad using RNG when going back
        if (Application.platform == RuntimePlatform.Android)
        {
            // Only Android records the request; on other platforms the flag and timestamp keep
            // their old values.
            s_is_waiting_for_more_games_content                   = content_request_pending;
            s_more_games_content_request_timestamp                 = Time.time;
        }
    }

    /// <summary>
    /// The PlayHaven callbacks only track the shared flag: cancel, dismiss and error clear it, and
    /// will-display sets it.
    /// </summary>
    private void playhaven_canceled_content_listener(int request_id) {
        s_is_interstitial_active = false;
    }

    private void playhaven_dismissed_content_listener(int request_id, PlayHaven.DismissType dismiss_type) {
        s_is_interstitial_active = false;
    }

    private void playhaven_error_handler_listener(int request_id, PlayHaven.Error playhaven_error) {
        s_is_interstitial_active = false;
    }

    private void playhaven_will_display_content_listener(int request_id) {
        s_is_interstitial_active = true;
    }

    // Dismissed handler sent to interstitials, notifies that a interstitial has closed
    private void chartboost_did_dismiss_interstitital_listener(string param) {
        s_is_interstitial_active = false;
    }

    /// <summary>
    /// Clears the flag, then on Android starts the show_playhaven_interstitial_callback coroutine
    /// when the last PlayHaven request asked for fallback and no out-of-coins coroutine is running.
    /// </summary>
    private void chartboost_error_handler_listener(string location) {
        s_is_interstitial_active = false;

        if(s_use_interstitial_failure_fallback && (this.m_no_coins_coroutine_population == 0))
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                this.m_chartboost_failed_and_waiting = true;
                this.StartCoroutine(this.show_playhaven_interstitial_callback());
            }
        }
    }
    
    // Show Chartboost interstitial ad, if has not already been cached. Will cause chartboost to re-cache interstitials.
    public void show_interstitial(String placement_id, bool use_fallback) {
        if(AdSystem.s_is_interstitial_active == false) {
            this.show_chartboost_interstitial(use_fallback);
        } else {
            Bugsnag.LeaveBreadcrumb("Trying to show interstitial while one is already active. Skipping interstitial for now... Placement ID attempted to show: " + placement_id);
        }
    }
    
    private void show_chartboost_interstitial(bool use_fallback = true, bool use_global_cooldown = true) {
        // Wait until the intro video info has arrived
        if (!HasReceivedIntroVideoInfo) {
            return;
        }

        // m_playhaven_placement_id is set by setup_interstitial_on_back_button_press; while it is
        // empty, every request here goes straight to Chartboost.
        if (Application.isMobilePlatform && !String.IsNullOrEmpty(m_playhaven_placement_id)) {
            // On mobile, we also may show a playhaven interstitial. use_fallback instructs
            // us not to, so as to prevent us from showing two back to back interstitials.
            if (use_fallback) {
                // get percentage chance to use chartboost
                int percent = UnityEngine.Random.Range(0, 100);
                if ((Config.patch_boolean("PLAYHAVEN_PARITY", false) == true && DevotionSystem.get_enabled()) || // Trying to Push Devotion Players to Playhaven Because they are in an experimentation
                    ConnectionMonitor.is_connected == false || // Can't call Chartboost Interstitial if not connected to internet
                    Application.platform == RuntimePlatform.IPhonePlayer || // Ios currently does not have a playhaven ad we can use
                    percent <= NEW_SESSION_CHARTBOOST_INTERSTITIAL_PERCENTAGE) { // we should show chart boost a set percentage of the time

                    // Passing use_fallback false bounds the round trip. On iPhone or with
                    // PLAYHAVEN_PARITY, show_quota_adjusted_playhaven_content calls back here with
                    // use_fallback false, which skips this block and reaches
                    // show_chartboost_interstitial_internal. On iPhone, for example,
                    // show_chartboost_interstitial(true) calls show_playhaven_interstitial, which
                    // calls show_chartboost_interstitial(false, false), which ends in
                    // Chartboost.showInterstitial.
                    this.show_playhaven_interstitial(this.m_playhaven_placement_id, false, false);
                    return;
                }
            }
        }
        this.show_chartboost_interstitial_internal();
    }

    /// <summary>
    /// Sets the shared flag before calling Chartboost so any request made meanwhile is skipped, and
    /// counts a daily farming view only when a request is actually made.
    /// </summary>
    private void show_chartboost_interstitial_internal() {
        if(AdSystem.s_is_interstitial_active == false)
        {
            s_is_interstitial_active = true;
            Chartboost.showInterstitial();
            DevotionSystem.increment_daily_farming_count();
        }
        else
        {
            Bugsnag.LeaveBreadcrumb("Trying to show playhaven while one is already active. Skipping interstitial for now...");
        }
    }

    // Show PlayHaven Interstitial
    public void show_playhaven_interstitial(String placement_id, bool use_fallback = true, bool use_global_cooldown = true) {
        this.show_quota_adjusted_playhaven_content(placement_id, use_fallback);
    }    
    
    // Determines whether or not to honor a playhaven request or show chartboost instead
    private void show_quota_adjusted_playhaven_content(string placement_id, bool use_fallback) {
        if (Config.patch_boolean("PLAYHAVEN_PARITY", false) == true || // Try to balance playhaven and chartBoost
            Application.platform == RuntimePlatform.IPhonePlayer)      // Ios currently does not have a playhaven ad we can show
        {
            this.show_chartboost_interstitial(false, false);
            return;
        }

        s_use_interstitial_failure_fallback = use_fallback;
        show_playhaven_content(placement_id);
    }

    /// <summary>
    /// Static so the more-games and quit paths can call it without an instance. The active flag is
    /// checked here and again in show_playhaven_content_internal, because the delayed path runs
    /// after INTRO_VIDEO_TIMEOUT, when another ad may have started.
    /// </summary>
    public static void show_playhaven_content(String placement_id) {
        const float INTRO_VIDEO_TIMEOUT = 2f; // Amount of time to wait for the game start video before continuing.

        if (AdSystem.s_is_interstitial_active) {
            Bugsnag.LeaveBreadcrumb("Trying to show playhaven while one is already active. Skipping interstitial for now... Placement id: " + placement_id);
            return;
        }

        if (HasReceivedIntroVideoInfo) {
            show_playhaven_content_internal(placement_id);
        } else {
            AdSystem.instance.StartCoroutine(
                CommonCoroutines.wait_then_close_funct(
                    INTRO_VIDEO_TIMEOUT,
                    () => show_playhaven_content_internal(placement_id)
                )
            );
        }        
    }

    /// <summary>
    /// Sets the flag before PlayHaven.showContent so overlapping calls are skipped.
    /// </summary>
    private static void show_playhaven_content_internal(String placement_id) {
        if (AdSystem.s_is_interstitial_active == false) {
            s_is_interstitial_active = true;
            PlayHaven.showContent(placement_id);
            DevotionSystem.increment_daily_farming_count();
        }
    }
    
    // This prevents ads from showing up at nonstandard screen change events
    public void on_before_pause_event() {
        // Reset idle clock
        this.m_idle_interstitial_counter                   = 0;
        
        // Screen-change listeners and the idle check in Update read this flag, so no interstitial
        // is started while paused.
        this.m_is_during_pause                              = true;
        this.m_machine.get_jukebox().on_before_pause_broadcast();
    }
    
    public void on_after_pause_event() {
        this.m_is_during_pause                              = false;
        this.m_machine.get_jukebox().on_after_pause_broadcast();
    }
    
    /// <summary>
    /// Only resumes that start a new session request an interstitial;
    /// setup_interstitial_on_back_button_press subscribes this listener.
    /// </summary>
    private void on_application_resume_listener(bool start_new_session) {
        if(start_new_session) {
            this.show_new_session_interstitial();
        }
    }

    // Setup for interstitials when a user presses the back button
    public void setup_interstitial_on_back_button_press(String placement_id) {
        // A non-empty id enables the PlayHaven branch in show_chartboost_interstitial on mobile.
        this.m_playhaven_placement_id = placement_id;
        this.m_show_interstitial_on_back_button_press = true;
        
        // Uses +=, so each call adds another resume subscription.
        EventManager.get_global_event_delegate_list().on_application_resume_event += this.on_application_resume_listener;
    }
    
    // This is a global function we call from promos to transfer to another app, assumes the promo has a link to the app from the promo package
    public static void open_internal_application_link(AdSystem.InternalAdType app_type) {
        StoreKitEventListener.display_notification_and_open_api_link(new EditorDataRequestParams(app_type.ToString(), true, false), Data.liveData);
    }

    // This is a global function we call from promos to transfer to another app, assumes the promo has a link to the app from the promo package
    public static void open_external_application_link(AdSystem.InternalAdType app_type) {
        StoreKitEventListener.display_notification_and_open_api_link(new EditorDataRequestParams(app_type.ToString(), false, false), Data.liveData);
    }

    // Broadcasts that an internal banner was tapped
    public static void internal_banner_button_hit(AdSystem.InternalAdType app_type) {
        if (on_internal_ad_tapped_event != null) {
            on_internal_ad_tapped_event(app_type);
        }
    }
    
    // Function to display a reiview prompt banner to the user asking if they would like to rate us
    public void show_rate_us_dialog() {
        if(this.m_should_ask_for_review) {
            this.show_ask_for_review_dialog(this.m_rate_us_dialog_title, this.m_rate_us_dialog_question);
        }
    }
    
    // Display a pop-up asking whether or not the user would like to rate this app
    private void show_ask_for_review_dialog(String title, String dialog_text) {
        // Only run if the title and text for the review are filled out, and if we should ask for a review
        if(this.m_should_ask_for_review == false || string.IsNullOrEmpty(title) || string.IsNullOrEmpty(dialog_text)) {
            return;
        }
        
        // Create Dialog if all the above conditions are true
        DialogBoxPromptForReviewDialog rate_us_dialog        = Dialog.instance.G2U_CreateDialog<DialogBoxPromptForReviewDialog>(title, this.gameObject);
        rate_us_dialog.question_ngui_text_mesh.text          = dialog_text;
        
        // Add callback to follow through if the user accepts the rate us dialog
        rate_us_dialog.on_clicked_rate_us_button_pressed_event_listener         += this.clicked_rate_us_button_listener;
        rate_us_dialog.on_clicked_rate_us_button_pressed_success_event_listener += this.clicked_rate_us_button_success_listener;
    }

    /// <summary>
    /// Stores false under SHOULD_ASK_FOR_REVIEW_SAVE_KEY and clears the in-memory flag, so no
    /// further rate-us dialog appears this session.
    /// </summary>
    private void clicked_rate_us_button_listener() {
        PreferencesBase prefs       = SlotsPlayer.instance.prefs;
        prefs.SetBool(SHOULD_ASK_FOR_REVIEW_SAVE_KEY, false);
        
        this.m_should_ask_for_review        = false;

        Bugsnag.LeaveBreadcrumb("User clicked on the Rate Us button");
        Localytics.TagEvent("CLIENT_REVIEW");
    }
    
    private void clicked_rate_us_button_success_listener() {
        Bugsnag.LeaveBreadcrumb("User clicked on the Rate Us Successfully.");
    }

    // Allow Developers to show a interstitial without going back to the main screen
    public void show_idle_interstitial_debug() {
        Bugsnag.LeaveBreadcrumb("A developer initiated an idle interstitial via debug menu"); // No text, must be debug
        // Makes the same call as the idle timer in Update: an empty placement id with fallback
        // allowed.
        this.show_interstitial(string.Empty, true);
    }

    // Show More Games Page for Left Side, Right Side, and Main Menu buttons
    public static void show_more_games(AdSystem.MoreGamesPlacement placement_id) {
        // Playhaven does not like being used with the internet disconnected
        if (ConnectionMonitor.is_connected == false) {
            // When offline, only the no-connection dialog is shown; the method returns before the
            // analytics event, so failed attempts are not counted.
            Service.Get<IDialogManager>().showDialog(NotificationType.NO_CONNECTION, null);

            Bugsnag.LeaveBreadcrumb("More games failed to open. Cause: No internet connection. Placement was " + placement_id.ToString());

            return;
        }
		
        // Each placement reads its own live-data key and hands it to show_playhaven_content, which
        // still skips the request if an interstitial is active.
        switch(placement_id) {
            case MoreGamesPlacement.MainLeftSide:
                show_playhaven_content(Data.liveData.getString("PH_MORE_GAMES_MAIN_LEFT_SIDE"));

                Bugsnag.LeaveBreadcrumb("Showing " + placement_id.ToString() + " more games page.");
                break;
            case MoreGamesPlacement.MainRightSide:
                show_playhaven_content(Data.liveData.getString("PH_MORE_GAMES_MAIN_RIGHT_SIDE"));

                Bugsnag.LeaveBreadcrumb("Showing " + placement_id.ToString() + " more games page.");
                break;
            case MoreGamesPlacement.Menu:
                show_playhaven_content(Data.liveData.getString("PH_MORE_GAMES_MAIN_MENU"));

                Bugsnag.LeaveBreadcrumb("Showing " + placement_id.ToString() + " more games page.");
                break;
            case MoreGamesPlacement.Exit:
                // The connection is already known to be up here. Exit adds the active-interstitial
                // and Unique free-spin animation checks; when they fail nothing is shown, although
                // analytics below still logs the placement.
                if ((ConnectionMonitor.is_connected) && !s_is_interstitial_active && !(FreeSpinGame.instance is Unique && ((Unique)FreeSpinGame.instance).get_initial_trigger_animation_playing())) {
                    show_playhaven_content(Data.liveData.getString("PH_MORE_GAMES_EXIT"));
                    
                    Bugsnag.LeaveBreadcrumb("Showing " + placement_id.ToString() + " more games page.");
                }
                
                break;
            default:
                break;
        }
        
        
        // Log analytics event
        Analytics events = new Analytics();
        
        if (events != null)
        {
            // Logged for every placement that got past the connection check, whether or not
            // anything was shown.
            events.setEvent("ADVERTISING");
            events.setParameter("PLACEMENT", placement_id.ToString());
            events.save();
        }
        
        return;
    }

    // Called to maybe show an interstitial ad when the user chooses to quit the game.
    public void show_quit_game_interstitial() {
        // The quit placement is shown only when no building dialog came from the activity feed;
        // Application.Quit is called in both branches.
        Dialog building_active_from_activity = Dialog.instance.get_building_dialog_from_activity_feed();
        String placement_id = Data.liveData.getString("PH_QUIT_GAME");

        if (building_active_from_activity == null) {
            show_playhaven_content(placement_id);  // always show, regardless of max sessions played.
            Application.Quit();
            Bugsnag.LeaveBreadcrumb("No building dialog active. Showing back button nag interstitial with placement id " + placement_id);
        } else {
            Bugsnag.LeaveBreadcrumb("Building dialog active. Not showing back button nag interstitial with placement id " + placement_id);
            Application.Quit();
        }        
    }

    /// <summary>
    /// The branches are tried in order and only the first that matches runs; every path ends by
    /// zeroing m_ios_time_since_last_no_coins_interstitial.
    /// </summary>
    public void out_of_coins_interstitial_ios() {
        const string placement = "PH_OUT_OF_COINS_IOS";

        if (DateTime.Now.TimeOfDay.TotalHours >= 6) {
            double time_since_last_iap_dialog = Service.Get<BaseDialogManager>().get_hours_since_last_shown(DialogType.PURCHASE_STANDARD);
            // Hours until the purchase offer returns: 10 hours since the last PURCHASE_STANDARD
            // dialog gives 24 - 10 = 14, while 24 or more gives a flat 6.
            double hours_until_show_iap_dialog = time_since_last_iap_dialog >= 24 ? 6 : 24 - time_since_last_iap_dialog;
            Service.Get<NotificationQueueManager>().clear_notification_queue();
            Service.Get<IDialogManager>().showNotification(NotificationType.NO_COINS_INTERSTITIAL_IOS, hours_until_show_iap_dialog.ToString() + " hours until cash deal appears", 10f);
        } else if (!ExperimentWrapper.SlotsLeftSideAdvertising.is_in_control_group()) {
            // Outside the experiment's control group, a missing cached cross-promo interstitial
            // queues a notification pointing to More Games; otherwise the Menu more-games page
            // opens.
            if (Chartboost.hasInterstitial(CHARTBOOST_CROSS_PROMO_PLACEMENT_ID) == false) {
                String text = "Leveling you up! Did you know that there are 12 more games to play in Coin Dozer? : Go to More Games to play these other awesome games!";

                Service.Get<NotificationQueueManager>().clear_notification_queue();

                ExternalApiPackageDisplayNotificationData noti_data = new ExternalApiPackageDisplayNotificationData("No Coins! Watch for special offers!", text, Data.liveData);
                Service.Get<IDialogManager>().showNotification(NotificationType.EXTERNAL_API_PACKAGE_DISPLAY_NOTIFICATION, noti_data);
            } else {
                AdSystem.show_more_games(MoreGamesPlacement.Menu);
            }
        } else if (this.m_ios_time_since_last_no_coins_interstitial >= 8f) {
            // Each notification branch clears the notification queue first, so this message is not
            // held behind others.
            Service.Get<NotificationQueueManager>().clear_notification_queue();
            Service.Get<IDialogManager>().showNotification(NotificationType.NO_COINS_INTERSTITIAL_IOS, "Meanwhile... check out our other amazing games!", 12f);
            this.m_ios_time_since_last_no_coins_interstitial = 0.0f;
        } else if (Chartboost.hasInterstitial(CHARTBOOST_CROSS_PROMO_PLACEMENT_ID))
        {
            // The as cast yields null if the returned dialog is of another type, which the check
            // below handles.
            IosPlayHavenInterstitialNoCoinsScreenView no_coins_dialog = Service.Get<IDialogManager>().showDialog(NotificationType.PLAYHAVEN_INTERSTITIAL_NO_COINS_IOS) as IosPlayHavenInterstitialNoCoinsScreenView;

            if (no_coins_dialog != null)
            {
                no_coins_dialog.display_playhaven_content(placement);
            }
        }
        
        // Zeroed whichever branch ran, including when nothing was shown.
        this.m_ios_time_since_last_no_coins_interstitial = 0f;
    }

    /// <summary>
    /// Only MAIN and SLOTS targets pass, and pauses or App.suppress_interstitials skip the rest;
    /// changes that get through refresh the internal banner for the screen being left.
    /// </summary>
    private void on_before_screen_change_event_playhaven_listener(ScreenType screen_before_change, ScreenType screen_after_change, bool forced_transition) {
        if (screen_after_change != ScreenType.Main && screen_after_change != ScreenType.SLOTS) {
            return;                     // From playhaven we only want ads to show on main and reels, to keep within their terms of service.
        }

        if (this.m_is_during_pause || App.suppress_interstitials) {
            return;
        }

        this.refresh_ad_space_filler(screen_before_change);
    }

    /// <summary>
    /// Leaving SLOTS on a non-forced change outside an advance slot requests a new-session
    /// interstitial instead of a banner refresh; every other allowed change refreshes the banner.
    /// For example, an unforced change from SLOTS to MAIN calls show_new_session_interstitial,
    /// which still needs the saved new_state to be MAIN.
    /// </summary>
    private void on_before_screen_change_listener(ScreenType screen_before_change, ScreenType screen_after_change, bool forced_transition) {
        ScreenType[] allowed_screens = { 
                                        ScreenType.Main,
                                        ScreenType.SLOTS,
                                        ScreenType.COLLECTIONS,
                                        ScreenType.POST_SPIN,
                                        ScreenType.PRIZES,
                                        ScreenType.STORE,
                                        ScreenType.MINIGAME,
                                        ScreenType.QUEST_EVENT_MAIN,
                                        ScreenType.QUEST_EVENT_COLLECTIONS,
                                        ScreenType.QUEST_EVENT_PRIZES,
                                        ScreenType.QUEST_EVENT_STORE,
                                        ScreenType.QUEST_EVENT_SLOTS
                                  };

        // Array.IndexOf returns -1 for a screen not in the list, so those targets are ignored.
        if (Array.IndexOf(allowed_screens, screen_after_change) < 0) {
            return;                     // Pared down list due to Playhaven terms of service.
        }

        if (this.m_is_during_pause || App.suppress_interstitials) {
            return;
        }

        // Slots are the only screens that can switch out of.
        if (screen_before_change == ScreenType.SLOTS) {
            if(forced_transition == false && HOService.is_in_advance_slot()==false) {
                this.show_new_session_interstitial();
            }
        } else {
            this.refresh_ad_space_filler(screen_before_change);
        }
    }

    // Will show an ad if our trigger is hit
    private void refresh_ad_space_filler(ScreenType current_screen) {
        // If our trigger is hit, show an ad and reset all variables
        if (this.m_internal_banner_count > 0 
            && this.m_internal_banners_initialized 
            && NGUIMenuManager.MainMenuManager != null
            && TimeManager.current_time(current_screen).get_time_in_seconds() - this.m_time_of_last_interstitial >= this.m_internal_banner_cycle_time.Value) {
            {
                // Advance the internal banner by one, in case it never got advanced
                goto_next_internal_ad();

                // Fetch the value for the current app
                ScreenType after_change_screen = (ScreenType)SlotsPlayer.instance.prefs.GetInt("new_state", (int)ScreenType.Main);
                
                // Show an advert from the rotation if we are on the main screen
                if (after_change_screen == ScreenType.Main) {
                    // The banner shown depends on the saved new_state preference, not on the
                    // screen parameter; the lookup uses BannerIndex, which goto_next_internal_ad
                    // has just moved into 0 to count - 1.
                    NGUIMenuManager.MainMenuManager.show_ad_space_filler(this.m_internal_ads[this.BannerIndex]);
                }
                else {
                    // Disable any other ad if this is not the case, as a fallback
                    NGUIMenuManager.MainMenuManager.hide_ad_space_filler();
                }
                 
                // Turn off banners if we are about to show the returning free spin screen.
                if (FreeSpinGame.instance != null && FreeSpinGame.instance.any_chance_of_retrigger() && FreeSpinGame.instance.check_for_retrigger()) {
                    // A pending free-spin retrigger hides the ads-removed banner, the ad filler,
                    // the mine button and the main menu buttons; the && means check_for_retrigger
                    // runs only when any_chance_of_retrigger is true.
                    this.m_ads_removed_banner_ngui_visibility_binding.deactivate();
                    NGUIMenuManager.MainMenuManager.hide_ad_space_filler();
                    NGUIMenuManager.MainMenuManager.m_button_mine_button.SetActive(false);
                    NGUIMenu nguiMenu = NGUIMenuManager.MainMenuManager.screen_holder.GetComponentInChildren<NGUIMenu>(true);
                    if (nguiMenu != null) {
                        nguiMenu.main_menu_buttons_holder.SetActive(false);
                    }
                } else {
                    this.m_ads_removed_banner_ngui_visibility_binding.activate();
                }

                // Log analytics event on AppAdApp_shown
                Analytics events = new Analytics();

                if (events != null)
                {
                    // The event name is the enum name plus _shown, for example FrogToss_shown.
                    events.setEvent(this.m_internal_ads[this.BannerIndex] + "_shown");
                    events.save();
                }
            }
        }
    }
    
    // Init static list of internal ads
    private void init_list_of_internal_ads(GameObject[] internal_banners) {
        // A new map is built on each call, so re-running setup replaces the previous rotation.
        this.m_internal_ads = new Dictionary<int, InternalAdType>();
        
        for (int i = 0; i < internal_banners.Length; i++) {
            if (Enum.IsDefined(typeof(InternalAdType), internal_banners[i].name)) {
                // Keys count the correctly named banners. With three of them the keys are 0, 1 and
                // 2, and AdsRemoved is then added at key 3.
                this.m_internal_ads.Add(this.m_internal_ads.Count, (InternalAdType)Enum.Parse(typeof(InternalAdType), internal_banners[i].name));
            }
            else {
                Debug.LogError("Internal Banner was named incorrectly and will not show up in the rotation: " + internal_banners[i].name);
            }
        }
        
        // The last element in the list is the 'no thanks ad'.
        this.m_internal_ads.Add(this.m_internal_ads.Count, InternalAdType.AdsRemoved);
        
        // Init static variables
        InternalAdType app_type         = this.m_internal_ads[0];
        // Reset to the first banner; internal_banner_setup changes it to -1 right after this
        // method returns.
        this.BannerIndex                = 0;
        
        // Sanity check but also used to track if the cycle time should be readjusted.
        int num_all_banners             = this.m_internal_banner_count + 1; // The +1 is for the ads removed banner.

        // Same bound as in internal_banner_setup; when called from there, it is already met.
        if (this.m_internal_banner_cycle_time.Value < num_all_banners) {
            Debug.LogError("Not setup to display advert banners multiple times. Making sure " + num_all_banners + " banners display every " + num_all_banners + " scene changes.");
            this.m_internal_banner_cycle_time.Value = num_all_banners;
        }
        
        // Make sure the ad space filler has the correct ad if we start on the main screen
        if (NGUIMenuManager.MainMenuManager != null) {
            // Display an ad
            NGUIMenuManager.MainMenuManager.show_ad_space_filler(app_type);
        }
        // refresh_ad_space_filler requires this flag, so no rotation happens until the map above
        // exists.
        this.m_internal_banners_initialized = true;
    }

    // Function to force an ad to show if a new session is started.
    public void show_new_session_interstitial() {
        // Reads the saved new_state rather than a screen parameter; only MAIN, without
        // App.suppress_interstitials, proceeds.
        ScreenType new_state = (ScreenType)SlotsPlayer.instance.prefs.GetInt("new_state", (int)ScreenType.Main);

        if((new_state == ScreenType.Main) && !App.suppress_interstitials) {
			// Note: Playhaven doesn't like being called when there is no internet connection. We chance this being called when the machine is also trying to initialize, so this order is a fallback to make sure the currently
			// Active content gets shown first, if that content is Playhaven.
			if (Data.debug_menu != null && Data.debug_menu.getDisplayMysteryGift()) {
				// Both calls check s_is_interstitial_active, so whichever one actually sets it
				// first makes the other skip. With the debug mystery gift on, the Chartboost route
				// goes first, with fallback off and so no random roll; otherwise PlayHaven goes
				// first.
				this.show_interstitial("RS_NEW_SESSION", false);
				show_playhaven_content(Data.liveData.getString("PH_NEW_SESSION"));
			}
			else {
				show_playhaven_content(Data.liveData.getString("PH_NEW_SESSION"));
				this.show_interstitial("RS_NEW_SESSION", false);
			}
        }
    }

    // Stop showing ads while we are not connected to the internet
    private void on_connection_changed_listener(bool connected) {
        // AreBannersTempDisabled ends as the opposite of connected.
        if (connected == false) {
            AreBannersTempDisabled = true;  // Ad Banners
        } else if (connected == true) {
            AreBannersTempDisabled = false; // Ad Banners
        }
    }

    private void Update() {
        // Clears a stuck more-games wait once the timeout passes; a request at Time.time 10 is
        // cleared on the first frame after 15.
        if (s_is_waiting_for_more_games_content) {
            if (Time.time - s_more_games_content_request_timestamp > MORE_GAMES_CONTENT_REQUEST_TIMEOUT) {
                s_is_waiting_for_more_games_content = false;
            }
        }
                    
        // Run the idle interstitial check if it is enabled
        if (s_idle_interstitial_enabled) {
            // Any touch, click, pause, globally disabled touch input or active refill state counts
            // as activity.
            if (Input.touchCount > 0 || 
                Input.GetMouseButtonDown(0) || 
                this.m_is_during_pause ||
                TouchInputController.get_global_active() == false ||
                Service.Get<ICPService>().Refill.IsMannequinActive ||
                RefillManager.instance.refill_state.IsActive) 
            {
                // Reset idle timer...
                this.m_idle_interstitial_counter = 0f;

                // If we are interrupted before the interstitial shows, we must reset the load flag.
                AdSystem.s_is_interstitial_active = false;
            } else {
                // The counter grows by frame time; at 90 seconds it resets, stamps
                // m_time_of_last_interstitial for the banner rotation, and requests an
                // interstitial with fallback allowed.
                this.m_idle_interstitial_counter += Time.deltaTime;
                if (this.m_idle_interstitial_counter >= IDLE_INTERSTITIAL_TIME) {
                    this.m_idle_interstitial_counter = 0f;

                    this.m_time_of_last_interstitial = TimeManager.current_time().get_time_in_seconds();

                    // Delays between ads must be at least 60 seconds on iOS/Chartboost.
                    this.show_interstitial(string.Empty, true);
                }
            }
        }

    }

    // Static Function to set a bool
    public static void set_idle_interstitial_counter_active(bool is_active)
    {
        // Static, so it switches the idle check for whichever AdSystem instance is updating.
        AdSystem.s_idle_interstitial_enabled = is_active;
    }
    
    private void on_touched_event_listener(List<TouchResult> touch_results)
    {
        if(this.m_idle_interstitial_counter != 0)
        {
            this.m_idle_interstitial_counter = 0;
        }
    }

    public void hide_ads_debug() {
        this.hide_ads();
    }

    public void show_playhaven_content_internal_debug() {
        Debug.Log("About to show playhaven content.");
        // Debug path that uses the PH_GAME_START placement and the same intro-video wait as other
        // PlayHaven requests.
        show_playhaven_content(Data.liveData.getString("PH_GAME_START"));
    }

    public void show_chartboost_interstitial_debug()
    {
        // Uses the default arguments, so fallback is on and the random provider choice applies.
        this.show_chartboost_interstitial();
    }
}
