/*
 * Metrics of the game: it keeps the analytics sampler it reports to, and once initialized it
 * records the highest level the player reaches.
 */
using UnityEngine;

public class CoinDozerMetricsHandler : MonoBehaviour
{
	private AnalyticsSamplerCoinDozer m_analytics_sampler = null;

	private bool m_initialized = false;
	private int m_highest_level_reached = 0;

	//==========================================================================

	public void initialize_analytics(AnalyticsSamplerCoinDozer analytics_sampler)
	{
		this.m_analytics_sampler = analytics_sampler;

		// The A/B cases are drawn as the systems start, so their events are heard from here on.
		MultivariativeTestMetrics.on_new_test_started_event += this.new_test_started_listener;

		return;
	} // initialize_analytics()

	//==========================================================================

	public void initialize_metrics(Progression progression, ItemHandler item_handler)
	{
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
		FirstCoinDropTracking.on_first_coin_dropped_event += this.first_coin_dropped_listener;
		FirstTimeOutOfCoinsTracking.on_first_out_of_coins_event += this.first_out_of_coins_listener;
		GameTimeTracking.init();
		this.m_initialized = true;

		return;
	} // initialize()

	//==========================================================================

	private void new_test_started_listener(MetricEventData metric_event)
	{
		metric_event.record();

		return;
	} // new_test_started_listener()

	//==========================================================================

	// The seconds in game until the player's first coin drop.
	private void first_coin_dropped_listener(float seconds_in_game)
	{
		this.m_analytics_sampler.Metrics.func_record_event(new MetricEventBuilder(MetricEvent.gameplay)
			.set_parameter(MetricParam.subtype_1, "first_coin_drop")
			.set_parameter(MetricParam.subtype_2, seconds_in_game.ToString("0.0")));

		return;
	} // first_coin_dropped_listener()

	//==========================================================================

	// The seconds in game until the player first ran out of coins, and those until the first drop.
	private void first_out_of_coins_listener(float seconds_in_game, float seconds_in_game_at_first_coin_drop)
	{
		this.m_analytics_sampler.Metrics.func_record_event(new MetricEventBuilder(MetricEvent.gameplay)
			.set_parameter(MetricParam.subtype_1, "first_out_of_coins")
			.set_parameter(MetricParam.subtype_2, seconds_in_game.ToString("0.0"))
			.set_parameter(MetricParam.subtype_3, seconds_in_game_at_first_coin_drop.ToString("0.0")));

		return;
	} // first_out_of_coins_listener()

	//==========================================================================

	private void on_level_change_listener(int previous_level, int new_level)
	{
		this.m_highest_level_reached = Mathf.Max(this.m_highest_level_reached, new_level);

		return;
	} // on_level_change_listener()
} // CoinDozerMetricsHandler
