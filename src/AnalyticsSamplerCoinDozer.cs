/*
 * The analytics sampler of the game scene: the flurry wrapper and the metrics the systems report
 * to, and the first visits to the shops.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnalyticsSamplerCoinDozer : MonoBehaviour
{
	[SerializeField] private FlurryWrapper m_flurry;

	private const string SHOP_VISITED_PREF_KEY_PREFIX = "shop_visited_";

	private Metrics m_metrics = new Metrics();

	public FlurryWrapper Flurry
	{
		get { return m_flurry; }
	} // Flurry

	public Metrics Metrics
	{
		get { return m_metrics; }
	} // Metrics

	//==========================================================================
	// Marks the shop visited (saved in the player prefs); true when this was the first visit.
	public bool visit_shop(string shop_type)
	{
		string pref_key = SHOP_VISITED_PREF_KEY_PREFIX + shop_type;
		if (SaveLoad.get_int(pref_key, 0) != 0)
		{
			return false;
		} // if

		SaveLoad.set_int(pref_key, 1);

		return true;
	} // visit_shop()
} // AnalyticsSamplerCoinDozer

public static class AnalyticsHelperCoinDozer
{
	private const string SHOP_FIRST_VISIT_EVENT = "ShopFirstVisit";

	//==========================================================================
	// Reports the first visit of the player to the shop type.
	public static void track_shop_first_visit(string shop_type, AnalyticsSamplerCoinDozer analytics_sampler)
	{
		if (analytics_sampler.visit_shop(shop_type))
		{
			Dictionary<string, string> parameters = new Dictionary<string, string>();
			parameters["shop_type"] = shop_type;
			analytics_sampler.Flurry.logEvent(SHOP_FIRST_VISIT_EVENT, false, parameters);
		} // if

		return;
	} // track_shop_first_visit()
} // AnalyticsHelperCoinDozer
