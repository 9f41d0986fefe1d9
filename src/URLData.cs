/*
 * Builds two lookup tables per in-house ad game type, one of app-open links and one of store
 * entries. It also seeds the shared live data with the same values under keys made from the type's
 * name. The tables stay null until init runs, and each call to init replaces both. The internal
 * entry is always the game's iPhone or iOS constant. The store entry is the matching _GOOGLE value
 * on Android and the iPhone or iOS store link elsewhere. Values already present in the live data
 * are left as they are.
 */
using System.Collections.Generic;
using UnityEngine;

public static class URLData
{
    /// <summary>
    /// Each game has a group of constants: app-open scheme links, then store entries for iPhone,
    /// iPad, Google and Amazon. init reads the iPhone or iOS internal one, and either the iPhone or
    /// iOS store one or the _GOOGLE one.
    /// </summary>
    private const string HORSE_FRENZY_INTERNAL_URL_IPHONE = "horsefrenzy://";
    private const string HORSE_FRENZY_INTERNAL_URL_IPAD   = "horsefrenzyforipad://";
    private const string HORSE_FRENZY_EXTERNAL_URL_IPHONE = "http://itunes.apple.com/us/app/horse-frenzy/id395317832?mt=8";
    private const string HORSE_FRENZY_EXTERNAL_URL_IPAD   = "http://itunes.apple.com/us/app/horse-frenzy-for-ipad/id413594876?mt=8";
    private const string HORSE_FRENZY_EXTERNAL_URL_GOOGLE = "com.dalratec.HorseFrenzy";
    /// <summary>
    /// Static readonly rather than const, so the string is built once, when the type is first
    /// initialized, by joining a fixed prefix to the same game's Google value.
    /// </summary>
    private readonly static string HORSE_FRENZY_EXTERNAL_URL_AMAZON = "http://www.amazon.com/gp/mas/dl/android?p=" + HORSE_FRENZY_EXTERNAL_URL_GOOGLE;
    private const string PRIZE_CLAW_INTERNAL_URL_IPHONE   = "prizeclaw://";
    private const string PRIZE_CLAW_INTERNAL_URL_IPAD     = "prizeclawhd://";
    private const string PRIZE_CLAW_EXTERNAL_URL_IPHONE   = "http://itunes.apple.com/us/app/prize-claw/id434800417?mt=8";
    private const string PRIZE_CLAW_EXTERNAL_URL_IPAD     = "http://itunes.apple.com/us/app/prize-claw-hd/id454233285?mt=8";
    private const string PRIZE_CLAW_EXTERNAL_URL_GOOGLE   = "com.dalratec.PrizeClaw";
    private const string PRIZE_CLAW_EXTERNAL_URL_AMAZON   = "com.dalratec.PrizeClaw";

    private const string PAPLINKO_INTERNAL_URL_IOS        = "paplinko://";
    private const string PAPLINKO_EXTERNAL_URL_IPHONE     = "http://itunes.apple.com/us/app/paplinko/id543697247?mt=8";    
    private const string PAPLINKO_EXTERNAL_URL_IPAD       = "http://itunes.apple.com/us/app/paplinko/id543697247?mt=8";    
    private const string PAPLINKO_EXTERNAL_URL_GOOGLE     = "com.dalratec.Paplinko";
    private const string PAPLINKO_EXTERNAL_URL_AMAZON     = "com.dalratec.Paplinko";

    private const string COOKIE_DOZER_INTERNAL_URL_IPHONE = "cookiedozer://";
    private const string COOKIE_DOZER_INTERNAL_URL_IPAD   = "cookiedozeripad://";
    private const string COOKIE_DOZER_EXTERNAL_URL_IPHONE = "http://itunes.apple.com/us/app/cookie-dozer/id377624008?mt=8";
    private const string COOKIE_DOZER_EXTERNAL_URL_IPAD   = "http://itunes.apple.com/us/app/cookie-dozer-for-ipad/id429974502?mt=8";
    private const string COOKIE_DOZER_EXTERNAL_URL_GOOGLE = "com.leftover.CookieDozer";
    private readonly static string COOKIE_DOZER_EXTERNAL_URL_AMAZON = "http://www.amazon.com/gp/mas/dl/android?p=" + COOKIE_DOZER_EXTERNAL_URL_GOOGLE;

    private const string COIN_DOZER_SEASONS_INTERNAL_URL_IPHONE = "coindozerseasons://";
    private const string COIN_DOZER_SEASONS_INTERNAL_URL_IPAD   = "coindozerseasonsipad://";
    private const string COIN_DOZER_SEASONS_EXTERNAL_URL_IPHONE = "http://itunes.apple.com/us/app/coin-dozer-seasons/id405589767?mt=8";
    private const string COIN_DOZER_SEASONS_EXTERNAL_URL_IPAD   = "http://itunes.apple.com/us/app/coin-dozer-seasons-hd/id446647072?mt=8";
    private const string COIN_DOZER_SEASONS_EXTERNAL_URL_GOOGLE = "com.dalratec.CoinDozerSeasons";
    private readonly static string COIN_DOZER_SEASONS_EXTERNAL_URL_AMAZON = "http://www.amazon.com/gp/mas/dl/android?p=" + COIN_DOZER_SEASONS_EXTERNAL_URL_GOOGLE;

    private const string COIN_DOZER_WORLD_TOUR_INTERNAL_URL_IPHONE = "coindozerworldtour://";
    private const string COIN_DOZER_WORLD_TOUR_INTERNAL_URL_IPAD   = "coindozerworldtouripad://";
    private const string COIN_DOZER_WORLD_TOUR_EXTERNAL_URL_IPHONE = "http://itunes.apple.com/us/app/coin-dozer-world-tour/id412840230?mt=8";
    private const string COIN_DOZER_WORLD_TOUR_EXTERNAL_URL_IPAD   = "http://itunes.apple.com/us/app/coin-dozer-world-tour-hd/id458642688?mt=8";
    private const string COIN_DOZER_WORLD_TOUR_EXTERNAL_URL_GOOGLE = "com.dalratec.CoinDozerWorld";
    private readonly static string COIN_DOZER_WORLD_TOUR_EXTERNAL_URL_AMAZON = "http://www.amazon.com/gp/mas/dl/android?p=" + COIN_DOZER_WORLD_TOUR_EXTERNAL_URL_GOOGLE;

    private const string COIN_DOZER_PRO_INTERNAL_URL_IPHONE = "coindozerpro://";
    private const string COIN_DOZER_PRO_INTERNAL_URL_IPAD   = "coindozerprohd://";
    private const string COIN_DOZER_PRO_EXTERNAL_URL_IPHONE = "http://itunes.apple.com/us/app/coin-dozer-pro/id396825331?mt=8";
    private const string COIN_DOZER_PRO_EXTERNAL_URL_IPAD   = "http://itunes.apple.com/us/app/coin-dozer-pro-for-ipad/id413385230?mt=8";
    /// <summary>
    /// With no initializer, both of these hold null. On Android, init passes the Google one to
    /// add_urls as the store value.
    /// </summary>
    private static readonly string COIN_DOZER_PRO_EXTERNAL_URL_GOOGLE;
    private static readonly string COIN_DOZER_PRO_EXTERNAL_URL_AMAZON;
    
    private const string SONGZ_INTERNAL_URL_IOS           = "songz://";
    private const string SONGZ_EXTERNAL_URL_IOS           = "http://itunes.apple.com/us/app/4-pics-1-song/id633827057?mt=8";
    private const string SONGZ_EXTERNAL_URL_GOOGLE        = "com.dalratec.songz";
    private const string SONGZ_EXTERNAL_URL_AMAZON        = "com.dalratec.songz";

    private const string MOVIEZ_INTERNAL_URL_IOS           = "moviez://";
    private const string MOVIEZ_EXTERNAL_URL_IOS           = "https://itunes.apple.com/us/app/4-pics-1-movie!/id695984727?mt=8";
    private const string MOVIEZ_EXTERNAL_URL_GOOGLE        = "com.dalratec.moviez";
    private const string MOVIEZ_EXTERNAL_URL_AMAZON        = "com.dalratec.moviez";

    /// <summary>
    /// Keyed by ad type. Both tables are null until init has run.
    /// </summary>
    private static Dictionary<AdSystem.InternalAdType, string> s_internal_urls;
    private static Dictionary<AdSystem.InternalAdType, string> s_external_urls;

    public const string PRIVACY_POLICY_URL = "http://dalratec.example/index.php?mid=PrivacyPolicy";
    public const string TERMS_OF_SERVICE_URL = "http://dalratec.example/index.php?mid=TermsOfService";

    /// <summary>
    /// Rebuilds both tables on each call, then registers nine games in a fixed order. add_urls
    /// assigns through the indexer, so a repeated type would overwrite its entry rather than throw.
    /// </summary>
    public static void init()
    {
        // Checked once per call. Every platform other than Android, the editor included, takes the
        // iPhone or iOS store values.
        bool is_android = (Application.platform == RuntimePlatform.Android);

        // New dictionaries on each call, so entries from an earlier init do not linger.
        s_internal_urls = new Dictionary<AdSystem.InternalAdType, string>();
        s_external_urls = new Dictionary<AdSystem.InternalAdType, string>();

        // On Android the store value here is a package-style name rather than a web link.
        add_urls(AdSystem.InternalAdType.HorseFrenzy, HORSE_FRENZY_INTERNAL_URL_IPHONE, is_android ? HORSE_FRENZY_EXTERNAL_URL_GOOGLE : HORSE_FRENZY_EXTERNAL_URL_IPHONE);
        add_urls(AdSystem.InternalAdType.PrizeClaw, PRIZE_CLAW_INTERNAL_URL_IPHONE, is_android ? PRIZE_CLAW_EXTERNAL_URL_GOOGLE : PRIZE_CLAW_EXTERNAL_URL_IPHONE);
        add_urls(AdSystem.InternalAdType.Paplinko, PAPLINKO_INTERNAL_URL_IOS, is_android ? PAPLINKO_EXTERNAL_URL_GOOGLE : PAPLINKO_EXTERNAL_URL_IPHONE);
        add_urls(AdSystem.InternalAdType.CookieDozer, COOKIE_DOZER_INTERNAL_URL_IPHONE, is_android ? COOKIE_DOZER_EXTERNAL_URL_GOOGLE : COOKIE_DOZER_EXTERNAL_URL_IPHONE);
        add_urls(AdSystem.InternalAdType.CoinDozerSeasons, COIN_DOZER_SEASONS_INTERNAL_URL_IPHONE, is_android ? COIN_DOZER_SEASONS_EXTERNAL_URL_GOOGLE : COIN_DOZER_SEASONS_EXTERNAL_URL_IPHONE);
        add_urls(AdSystem.InternalAdType.CoinDozerWorldTour, COIN_DOZER_WORLD_TOUR_INTERNAL_URL_IPHONE, is_android ? COIN_DOZER_WORLD_TOUR_EXTERNAL_URL_GOOGLE : COIN_DOZER_WORLD_TOUR_EXTERNAL_URL_IPHONE);
        // On Android the store value is null (see the field above). add_urls then records null in
        // s_external_urls and leaves the live-data store key untouched.
        add_urls(AdSystem.InternalAdType.CoinDozerPro, COIN_DOZER_PRO_INTERNAL_URL_IPHONE, is_android ? COIN_DOZER_PRO_EXTERNAL_URL_GOOGLE : COIN_DOZER_PRO_EXTERNAL_URL_IPHONE);
        // This game and the next use one iOS store constant rather than separate iPhone and iPad
        // ones.
        add_urls(AdSystem.InternalAdType.Songz, SONGZ_INTERNAL_URL_IOS, is_android ? SONGZ_EXTERNAL_URL_GOOGLE : SONGZ_EXTERNAL_URL_IOS);
        add_urls(AdSystem.InternalAdType.Moviez, MOVIEZ_INTERNAL_URL_IOS, is_android ? MOVIEZ_EXTERNAL_URL_GOOGLE : MOVIEZ_EXTERNAL_URL_IOS);
    }//init

    // A game's links, also the live data's links to it while no server has sent others.
    private static void add_urls(AdSystem.InternalAdType app_type, string internal_url, string external_url)
    {
        // The tables always take the given values, replacing any earlier entry for the type, even
        // when external_url is null or empty.
        s_internal_urls[app_type] = internal_url;
        s_external_urls[app_type] = external_url;

        // Keys are the enum member's name plus a suffix from StoreKitEventListener. For
        // InternalAdType.Songz, the internal key is "Songz" followed by INTERNAL_URL_KEY_SUFFIX.
        string internal_key = app_type.ToString() + StoreKitEventListener.INTERNAL_URL_KEY_SUFFIX;
        string external_key = app_type.ToString() + StoreKitEventListener.EXTERNAL_URL_KEY_SUFFIX;
        // Writes only when the live data holds nothing (null or empty) under the key. A value
        // already placed there is kept, and the default only fills the gap.
        if (string.IsNullOrEmpty(Data.liveData.getString(internal_key))) { Data.liveData.values[internal_key] = internal_url; }
        // The store entry follows the same rule, with a guard on the value itself. A null or empty
        // external_url is never written, so the key stays missing or empty and a later real value
        // can still fill it.
        if (!string.IsNullOrEmpty(external_url) && string.IsNullOrEmpty(Data.liveData.getString(external_key))) { Data.liveData.values[external_key] = external_url; }
    }//add_urls
}
