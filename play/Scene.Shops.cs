// The shops' offers: an object for each of the store's products, named by its data name, with the offer actions that
// grant what it buys.
using UnityEngine;

public static partial class Scene
{
	private static void shops(GameObject machine, GameObject game)
	{
		GameObject offers = game.GetComponentInChildren<IAPHelper>().gameObject;
		int[] coin_amounts = { 100, 550, 1200, 2500 };
		for (int tier = 1; tier <= 4; tier++)
		{
			set(child(offers, "coins_tier_" + tier, Vector3.zero).AddComponent<IAPOfferActionCoins>(), "m_amount", coin_amounts[tier - 1]);
		}
		int[] dozer_dollar_amounts = { 10, 55, 120 };
		for (int tier = 1; tier <= 3; tier++)
		{
			set(child(offers, "dozer_dollars_tier_" + tier, Vector3.zero).AddComponent<IAPOfferActionDozerDollars>(), "m_amount", dozer_dollar_amounts[tier - 1]);
		}
		child(offers, "remove_ads", Vector3.zero).AddComponent<IAPOfferActionRemoveAds>();
		GameObject starter_pack = child(offers, IAPGroup.IAP_STARTER_PACK, Vector3.zero);
		set(starter_pack.AddComponent<IAPOfferActionCoins>(), "m_amount", 500);
		set(starter_pack.AddComponent<IAPOfferActionDozerDollars>(), "m_amount", 20);
	} // shops()
} // Scene
