/*
 * QuitMetricsEvent.cs - the metrics event sent when the player quits from the quit interstitial.
 */

public static class QuitMetricsEvent
{
	private const string SUBTYPE_USER_QUIT = "user_quit";
	private const string SUBTYPE_INTERSTITIAL = "interstitial";

	//===========================================================
	public static void user_quit_interstitial()
	{
		new MetricEventBuilder(MetricEvent.gameplay)
				.set_parameter(MetricParam.subtype_1, SUBTYPE_USER_QUIT)
				.set_parameter(MetricParam.subtype_2, SUBTYPE_INTERSTITIAL)
				.build()
				.record();

		return;
	} // user_quit_interstitial()
} // QuitMetricsEvent
