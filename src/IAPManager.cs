/*
 * The store's products as the game knows them. An IAPGroup names a kind of product (coin pack,
 * starter pack...); an IAPOffer is one product of a group at its price. The store's answers are
 * kept by group name in response_offers as they arrive, and looked up from there.
 */
using System.Collections.Generic;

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
