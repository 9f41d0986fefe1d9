/*
 * Metrics.cs - the game's metrics events (coins and prizes collected or lost in the gutter, items
 * sold) as gameplay MetricEventData sent to analytics. func_record_event records an event built
 * elsewhere.
 */

public class Metrics
{
	private const string SUBTYPE_COIN_COLLECTED = "coin_collected";
	private const string SUBTYPE_COIN_GUTTED = "coin_gutted";
	private const string SUBTYPE_PRIZE_COLLECTED = "prize_collected";
	private const string SUBTYPE_PRIZE_GUTTED = "prize_gutted";
	private const string SUBTYPE_ITEM_SOLD = "item_sold";
	private const string SUBTYPE_FOUND_ITEM_SOLD = "found_item_sold";

	//===========================================================
	// Records an event that a caller has built.
	//===========================================================
	public void func_record_event(MetricEventBuilder metric_event_builder)
	{
		metric_event_builder.build().record();

		return;
	} // func_record_event()

	//===========================================================
	public static void coin_collected(Coin.Type coin_type)
	{
		Metrics.record_gameplay_event(SUBTYPE_COIN_COLLECTED, coin_type.ToString(), null);

		return;
	} // coin_collected()

	//===========================================================
	public static void coin_gutted(Coin.Type coin_type)
	{
		Metrics.record_gameplay_event(SUBTYPE_COIN_GUTTED, coin_type.ToString(), null);

		return;
	} // coin_gutted()

	//===========================================================
	public static void prize_collected(string prize_id)
	{
		Metrics.record_gameplay_event(SUBTYPE_PRIZE_COLLECTED, prize_id, null);

		return;
	} // prize_collected()

	//===========================================================
	public static void prize_gutted(string prize_id)
	{
		Metrics.record_gameplay_event(SUBTYPE_PRIZE_GUTTED, prize_id, null);

		return;
	} // prize_gutted()

	//===========================================================
	// An item sold for value coins each, count times.
	//===========================================================
	public static void did_sell_item(string item_name, int value, int count)
	{
		Metrics.record_gameplay_event(SUBTYPE_ITEM_SOLD, item_name, (value * count).ToString());

		return;
	} // did_sell_item()

	//===========================================================
	public static void did_sell_found_item(string item_name)
	{
		Metrics.record_gameplay_event(SUBTYPE_FOUND_ITEM_SOLD, item_name, null);

		return;
	} // did_sell_found_item()

	//===========================================================
	private static void record_gameplay_event(string subtype_1, string subtype_2, string subtype_3)
	{
		MetricEventBuilder metric_event_builder = new MetricEventBuilder(MetricEvent.gameplay)
				.set_parameter(MetricParam.subtype_1, subtype_1)
				.set_parameter(MetricParam.subtype_2, subtype_2);

		if (subtype_3 != null)
		{
			metric_event_builder.set_parameter(MetricParam.subtype_3, subtype_3);
		} // if

		metric_event_builder.build().record();

		return;
	} // record_gameplay_event()
} // Metrics
