/*
 * Metrics of the game: it keeps the analytics sampler, the progression and the item handler it
 * reports on, and once initialized it records the highest level the player reaches.
 */
using UnityEngine;

public class CoinDozerMetricsHandler : MonoBehaviour
{
	private AnalyticsSamplerCoinDozer m_analytics_sampler = null;
	private Progression m_progression = null;
	private ItemHandler m_item_handler = null;

	private bool m_initialized = false;
	private int m_highest_level_reached = 0;

	//==========================================================================

	public void initialize_analytics(AnalyticsSamplerCoinDozer analytics_sampler)
	{
		this.m_analytics_sampler = analytics_sampler;

		return;
	} // initialize_analytics()

	//==========================================================================

	public void initialize_metrics(Progression progression, ItemHandler item_handler)
	{
		this.m_progression = progression;
		this.m_item_handler = item_handler;

		return;
	} // initialize_metrics()

	//==========================================================================

	// Registers the metrics listeners; runs once.
	public void initialize()
	{
		if (this.m_initialized == true)
		{
			return;
		} // if

		Progression.on_level_change_event += this.on_level_change_listener;
		this.m_initialized = true;

		return;
	} // initialize()

	//==========================================================================

	private void on_level_change_listener(int previous_level, int new_level)
	{
		this.m_highest_level_reached = Mathf.Max(this.m_highest_level_reached, new_level);

		return;
	} // on_level_change_listener()
} // CoinDozerMetricsHandler
