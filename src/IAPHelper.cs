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

    private AdSystem m_ad_system;
    private DialogManager m_dialog_manager;
    
    public void initialize(AdSystem ad_system, DialogManager dialog_manager)
    {
        m_ad_system = ad_system;
        m_dialog_manager = dialog_manager;

        return;
    } // initialize()

    private void on_purchase_remove_ads()
    {
    }

    public static void refresh_remove_ads_purchased_ui()
    {
    }

    private void refresh_dozer_dollar_ui()
    {
    }

    private void on_active_sale_changed_listener(IIAPSale old_sale, IIAPSale new_sale)
    {
    }

    private void on_purchase_failed_listener(string reason)
    {
    }

    /// <summary>
    /// Handles the main shop back button clicks logic: pressing it twice quickly dismisses 
    /// the main shop without showing dialogs, otherwise it'll check for any available 
    /// promos to show (use)
    /// </summary>
    public void on_coin_shop_back_button_click()
    {
    }

    /// <summary>
    /// Shows the get dozer dollars screen (navigates UI forward)
    /// </summary>
    public void on_get_dozer_dollars_button_click()
    {
    }

    /// <summary>
    /// Navigates UI forward
    /// </summary>
    public void on_tier_1_coins_button_click()
    {
    }

    /// <summary>
    /// Navigates UI forward
    /// </summary>
    public void on_tier_2_coins_button_click()
    {
    }

    /// <summary>
    /// Navigates UI forward
    /// </summary>
    public void on_tier_3_coins_button_click()
    {
    }

    /// <summary>
    /// Navigates UI forward
    /// </summary>
    public void on_tier_4_coins_button_click()
    {

    }

    /// <summary>
    /// Navigates UI forward
    /// </summary>
    public void on_tier_1_dozer_dollars_button_click()
    {
    }

    /// <summary>
    /// Navigates UI forward
    /// </summary>
    public void on_tier_2_dozer_dollars_button_click()
    {
    }

    /// <summary>
    /// Navigates UI forward
    /// </summary>
    public void on_tier_3_dozer_dollars_button_click()
    {
    }

    private void attempt_coin_purchase(List<string> offer_names)
    {
    }

    private void attempt_dollar_purchase(string offer_name)
    {
    }

    public void on_remove_ads_button_click()
    {
    }

    public void on_starter_pack_button_click()
    {
        
    }

    //Whether or not to use the larger center dozer dollar purchase button on the iap shop
    private static void refresh_center_dozer_dollar_button()
    {
    }

    public static void refresh_remove_ads_button_visibility()
    {
    }
}
