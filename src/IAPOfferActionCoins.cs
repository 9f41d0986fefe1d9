/*
 * Credits m_amount coins, converted to cents, through the item handler from set_handlers when a
 * purchase unlocks this consumable offer.
 */
using UnityEngine;

[IAPOfferActionName("Coins")]
public class IAPOfferActionCoins : IAPOfferActionConsumable
{
    [SerializeField]
    [HideInInspector]
    private int m_amount;

    private static ItemHandler s_item_handler = null;

    public static void set_handlers(ItemHandler item_handler)
    {
        s_item_handler = item_handler;
    }

    /// <summary>
    /// set_handlers must run first; s_item_handler starts null.
    /// </summary>
    public override void unlock_from_purchase()
    {
        s_item_handler.add_coin_to_player(ItemStorage.coins_to_cents(m_amount), "InAppPurchase");
    }
}
