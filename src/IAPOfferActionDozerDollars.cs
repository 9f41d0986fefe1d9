/*
 * Adds m_amount dozer dollars through the DozerDollarManager singleton when a purchase unlocks
 * this consumable offer, recorded as InAppPurchase with the object's name.
 */
using UnityEngine;

/// <summary>
/// IAPOfferActionDollars related to IAPOfferActionCoins.cs
/// </summary>
[IAPOfferActionName("Dollars")]
public class IAPOfferActionDozerDollars : IAPOfferActionConsumable
{
    [SerializeField]
    [HideInInspector]
    private int m_amount;

    public override void unlock_from_purchase()
    {
        DozerDollarManager.instance.add_dozer_dollars(m_amount, DozerDollarManager.EarnType.InAppPurchase, name);
    }
}
