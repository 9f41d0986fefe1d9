/*
 * Base of the offer actions that a product may be bought for again and again (coins, dozer
 * dollars): unlock_from_purchase grants what the purchase bought.
 */
using UnityEngine;

public abstract class IAPOfferActionConsumable : MonoBehaviour
{
	public abstract void unlock_from_purchase();
} // IAPOfferActionConsumable
