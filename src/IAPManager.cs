/*
 * The store's products as the game knows them. An IAPGroup names a kind of product (coin pack,
 * starter pack...); an IAPOffer is one product of a group at its price. The store's answers are
 * kept by group name in response_offers as they arrive, and looked up from there. A purchase goes
 * to the store; a bought offer's actions (the IAPOfferAction components of the object named after
 * it) grant what it bought, and a failed or cancelled one is reported.
 */
using System.Collections.Generic;
using UnityEngine;

public class IAPGroup
{
	public const string IAP_STARTER_PACK = "starter_pack";

	public string data_name;
} // IAPGroup

public class IAPOffer
{
	public IAPGroup group;

	/// <summary>
	/// The price the store answered with.
	/// </summary>
	public decimal price;
} // IAPOffer

public class IAPManager
{
	public class IAPResult
	{
		public IAPOffer response_offer;
	} // IAPResult

	/// <summary>
	/// The offer the store answered with for each group, by the group's data name.
	/// </summary>
	public readonly Dictionary<string, IAPOffer> response_offers = new Dictionary<string, IAPOffer>();

	/// <summary>
	/// Sent with the store's reason when a purchase failed or was cancelled.
	/// </summary>
	public event System.Action<string> on_purchase_failed_event = delegate { };

	//==============================================================================================

	public IAPManager()
	{
		StoreKitManager.productListReceivedEvent += this.product_list_received_listener;
		StoreKitManager.purchaseSuccessfulEvent += this.purchase_successful_listener;
		StoreKitManager.purchaseFailedEvent += this.purchase_failed_listener;
		StoreKitManager.purchaseCancelledEvent += this.purchase_failed_listener;

		return;
	} // IAPManager()

	//==============================================================================================

	/// <summary>
	/// Asks the store for its products of the data names; they come back as response offers.
	/// </summary>
	public void request_product_data(string[] data_names)
	{
		StoreKitBinding.requestProductData(data_names);

		return;
	} // request_product_data()

	//==============================================================================================

	/// <summary>
	/// Buys the offer of the data name from the store; false when the store has not listed it.
	/// </summary>
	public bool purchase(string data_name)
	{
		if (!this.response_offers.ContainsKey(data_name))
		{
			Debug.LogError("No offer '" + data_name + "' from the store to purchase.");
			return false;
		}

		StoreKitBinding.purchaseProduct(data_name, 1);
		return true;
	} // purchase()

	//==============================================================================================

	private void product_list_received_listener(List<StoreKitProduct> products)
	{
		foreach (StoreKitProduct product in products)
		{
			IAPOffer offer = new IAPOffer();
			offer.group = new IAPGroup();
			offer.group.data_name = product.productIdentifier;
			offer.price = decimal.Parse(product.price, System.Globalization.CultureInfo.InvariantCulture);
			this.response_offers[product.productIdentifier] = offer;
		}

		return;
	} // product_list_received_listener()

	//==============================================================================================

	private void purchase_successful_listener(StoreKitTransaction transaction)
	{
		IAPOffer offer;
		if (!this.response_offers.TryGetValue(transaction.productIdentifier, out offer))
		{
			Debug.LogError("A purchase of '" + transaction.productIdentifier + "' that the store has not listed.");
			return;
		}

		foreach (IAPOfferActionConsumable action in Object.FindObjectsOfType<IAPOfferActionConsumable>())
		{
			if (action.name == offer.group.data_name) { action.unlock_from_purchase(); }
		}
		foreach (IAPOfferActionEntitlement action in Object.FindObjectsOfType<IAPOfferActionEntitlement>())
		{
			if (action.name == offer.group.data_name) { action.unlock_from_purchase(); }
		}
		EventManager.get_global_event_delegate_list().fire_event_on_purchase_successful_event(offer);

		return;
	} // purchase_successful_listener()

	//==============================================================================================

	private void purchase_failed_listener(string reason)
	{
		Debug.Log("Purchase failed: " + reason);
		this.on_purchase_failed_event(reason);

		return;
	} // purchase_failed_listener()

	//==============================================================================================

	/// <summary>
	/// False, with a null result, when the store has not answered for that group.
	/// </summary>
	public bool get_data_from_iap_data_name(string data_name, out IAPResult result)
	{
		IAPOffer offer;
		if (!this.response_offers.TryGetValue(data_name, out offer))
		{
			result = null;
			return false;
		}

		result = new IAPResult();
		result.response_offer = offer;
		return true;
	} // get_data_from_iap_data_name()
} // IAPManager
