/*
 * Base of the offer actions that a product is bought for once and kept (remove ads):
 * unlock_from_purchase grants what the purchase bought.
 */
using UnityEngine;

public abstract class IAPOfferActionEntitlement : MonoBehaviour
{
	public abstract void unlock_from_purchase();
} // IAPOfferActionEntitlement
