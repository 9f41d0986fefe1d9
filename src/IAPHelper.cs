using UnityEngine;
using System.Collections.Generic;
using PelraRel.HitItRich.Metrics;

public class IAPHelper : MonoBehaviour
{
    //Sale Properties
    public static bool SaleActive
    {
        set
        {
            _privateSaleActiveProperty.Value = value;
        }
    }

    static readonly EZData.Property<bool> _privateSaleActiveProperty = new EZData.Property<bool>();

    //Remove Ads Property
    public static bool RemoveAdsPurchased
    {
        set
        {
            _privateRemoveAdsPurchasedProperty.Value = value;
        }
    }

    static readonly EZData.Property<bool> _privateRemoveAdsPurchasedProperty = new EZData.Property<bool>();

    public static bool RemoveAdsButtonVisibility
    {
        set
        {
            m_remove_ads_button_visbility_property.Value = value;
        }
    }

    static readonly EZData.Property<bool> m_remove_ads_button_visbility_property = new EZData.Property<bool>();

    public static bool CenterDozerDollarButton
    {
        set
        {
            _privateCenterDozerDollarButtonProperty.Value = value;
        }
    }

    static readonly EZData.Property<bool> _privateCenterDozerDollarButtonProperty = new EZData.Property<bool>();

    // The store's data names of the shop's offers.
    public const string COINS_TIER_1 = "coins_tier_1";
    public const string COINS_TIER_2 = "coins_tier_2";
    public const string COINS_TIER_3 = "coins_tier_3";
    public const string COINS_TIER_4 = "coins_tier_4";
    public const string DOZER_DOLLARS_TIER_1 = "dozer_dollars_tier_1";
    public const string DOZER_DOLLARS_TIER_2 = "dozer_dollars_tier_2";
    public const string DOZER_DOLLARS_TIER_3 = "dozer_dollars_tier_3";
    public const string REMOVE_ADS = "remove_ads";

    private AdSystem m_ad_system;
    private DialogManager m_dialog_manager;
    
    public void initialize(AdSystem ad_system, DialogManager dialog_manager)
    {
        m_ad_system = ad_system;
        m_dialog_manager = dialog_manager;

        // The shop's offers come from the store's product list.
        AppShell.instance.IAPManager.request_product_data(new string[] { COINS_TIER_1, COINS_TIER_2, COINS_TIER_3, COINS_TIER_4, DOZER_DOLLARS_TIER_1, DOZER_DOLLARS_TIER_2, DOZER_DOLLARS_TIER_3, REMOVE_ADS, IAPGroup.IAP_STARTER_PACK });
        AppShell.instance.IAPManager.on_purchase_failed_event += on_purchase_failed_listener;
        IAPOfferActionRemoveAds.on_purchased_event += on_purchase_remove_ads;

        refresh_remove_ads_purchased_ui();
        refresh_remove_ads_button_visibility();
        refresh_dozer_dollar_ui();
    }

    private void on_purchase_remove_ads()
    {
        m_ad_system.on_remove_ads_purchased();
        refresh_remove_ads_purchased_ui();
        refresh_remove_ads_button_visibility();
        refresh_dozer_dollar_ui();
    }

    public static void refresh_remove_ads_purchased_ui()
    {
        RemoveAdsPurchased = PlayerPrefs.GetInt(IAPOfferActionRemoveAds.REMOVE_ADS_PURCHASED_PLAYER_PREF_KEY, 0) != 0;
    }

    private void refresh_dozer_dollar_ui()
    {
        refresh_center_dozer_dollar_button();
    }

    private void on_active_sale_changed_listener(IIAPSale old_sale, IIAPSale new_sale)
    {
        SaleActive = new_sale != null && new_sale.TimeLeft > 0;
    }

    // The store did not take the payment: nothing was granted; the player is told.
    private void on_purchase_failed_listener(string reason)
    {
        Object.FindObjectOfType<Menus>().push_popup(reason);
    }

    /// <summary>
    /// Handles the main shop back button clicks logic: pressing it twice quickly dismisses 
    /// the main shop without showing dialogs, otherwise it'll check for any available 
    /// promos to show (use)
    /// </summary>
    public void on_coin_shop_back_button_click()
    {
        Menus.set_screen(ScreenType.Main, false);
    }

    /// <summary>
    /// Shows the get dozer dollars screen (navigates UI forward)
    /// </summary>
    public void on_get_dozer_dollars_button_click()
    {
        DozerDollarShopScreenUI.get_instance().show();
    }

    /// <summary>
    /// Navigates UI forward
    /// </summary>
    public void on_tier_1_coins_button_click()
    {
        attempt_coin_purchase(new List<string> { COINS_TIER_1 });
    }

    /// <summary>
    /// Navigates UI forward
    /// </summary>
    public void on_tier_2_coins_button_click()
    {
        attempt_coin_purchase(new List<string> { COINS_TIER_2 });
    }

    /// <summary>
    /// Navigates UI forward
    /// </summary>
    public void on_tier_3_coins_button_click()
    {
        attempt_coin_purchase(new List<string> { COINS_TIER_3 });
    }

    /// <summary>
    /// Navigates UI forward
    /// </summary>
    public void on_tier_4_coins_button_click()
    {
        attempt_coin_purchase(new List<string> { COINS_TIER_4 });
    }

    /// <summary>
    /// Navigates UI forward
    /// </summary>
    public void on_tier_1_dozer_dollars_button_click()
    {
        attempt_dollar_purchase(DOZER_DOLLARS_TIER_1);
    }

    /// <summary>
    /// Navigates UI forward
    /// </summary>
    public void on_tier_2_dozer_dollars_button_click()
    {
        attempt_dollar_purchase(DOZER_DOLLARS_TIER_2);
    }

    /// <summary>
    /// Navigates UI forward
    /// </summary>
    public void on_tier_3_dozer_dollars_button_click()
    {
        attempt_dollar_purchase(DOZER_DOLLARS_TIER_3);
    }

    // Buys the first of the offers that the store lists.
    private void attempt_coin_purchase(List<string> offer_names)
    {
        IAPManager.IAPResult iap_result;
        foreach (string offer_name in offer_names)
        {
            if (AppShell.instance.IAPManager.get_data_from_iap_data_name(offer_name, out iap_result))
            {
                AppShell.instance.IAPManager.purchase(offer_name);
                return;
            }
        }
        Debug.LogError("No coin offer from the store: " + string.Join(", ", offer_names));
    }

    private void attempt_dollar_purchase(string offer_name)
    {
        AppShell.instance.IAPManager.purchase(offer_name);
    }

    public void on_remove_ads_button_click()
    {
        AppShell.instance.IAPManager.purchase(REMOVE_ADS);
    }

    public void on_starter_pack_button_click()
    {
        AppShell.instance.IAPManager.purchase(IAPGroup.IAP_STARTER_PACK);
    }

    //Whether or not to use the larger center dozer dollar purchase button on the iap shop
    private static void refresh_center_dozer_dollar_button()
    {
        // The remove ads button gone, the dozer dollar button takes the middle.
        CenterDozerDollarButton = PlayerPrefs.GetInt(IAPOfferActionRemoveAds.REMOVE_ADS_PURCHASED_PLAYER_PREF_KEY, 0) != 0;
    }

    public static void refresh_remove_ads_button_visibility()
    {
        RemoveAdsButtonVisibility = PlayerPrefs.GetInt(IAPOfferActionRemoveAds.REMOVE_ADS_PURCHASED_PLAYER_PREF_KEY, 0) == 0;
    }
}
