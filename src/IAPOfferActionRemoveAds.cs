/*
 * An entitlement offer action whose purchase sets a flag saved under
 * REMOVE_ADS_PURCHASED_PLAYER_PREF_KEY and raises on_purchased_event, which IAPHelper handles to
 * turn off ads and refresh its buttons.
 */
using UnityEngine;

/*
 * Custom IAPOfferAction that will remove the ads in the game once
 * purchased
 */
[IAPOfferActionName("RemoveAds")]
public class IAPOfferActionRemoveAds : IAPOfferActionEntitlement
{
    public const string REMOVE_ADS_PURCHASED_PLAYER_PREF_KEY = "remove_ads_purchased";

    public static event System.Action on_purchased_event = delegate { };

    private static bool s_has_purchased = false;

    /// <summary>
    /// Reloads the flag so it reflects earlier sessions.
    /// </summary>
    void OnEnable()
    {
        s_has_purchased = PlayerPrefs.GetInt(REMOVE_ADS_PURCHASED_PLAYER_PREF_KEY, 0) != 0;
    }

    public static void unlock()
    {
        s_has_purchased = true;
        PlayerPrefs.SetInt(REMOVE_ADS_PURCHASED_PLAYER_PREF_KEY, 1);
        // Writes to disk at once instead of waiting for Unity's save on quit.
        PlayerPrefs.Save();
        on_purchased_event();
    }

    public override void unlock_from_purchase()
    {
        unlock();
    }
}
