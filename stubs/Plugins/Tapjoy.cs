// Stand-in for the Tapjoy offer-wall plug-in: the offer wall shows nothing and closes at once; the points balance
// is read from the setting OFFERWALL_POINTS (default 0) and reported.
using System;

public enum TapjoyViewType
{
	OFFERWALL
} // TapjoyViewType

public static class TapjoySdk
{
	/// <summary>
	/// Read once, when the class is first used, and not changed by earning or spending; Tapjoy
	/// itself keeps the balance on its server.
	/// </summary>
	private static int s_points = int.TryParse(Environment.GetEnvironmentVariable("OFFERWALL_POINTS"), out int points) ? points : 0;

	public static void showOffers()
	{
		Console.WriteLine("tapjoy: show offers");
		TapjoyEventListener.raise_view_closed(TapjoyViewType.OFFERWALL);
	}

	public static void getPoints()
	{
		Console.WriteLine("tapjoy: get points: " + s_points);
		TapjoyEventListener.raise_get_points_succeeded(s_points);
	}
} // TapjoySdk

public static class TapjoyEventListener
{
#pragma warning disable CS0067 // subscribed by the scripts; the stand-in has nothing that raises them
	public static event Action tapjoy_connect_succeeded_event;
	public static event Action tapjoy_connect_failed_event;
	public static event Action tapjoy_show_offers_failed_event;
	public static event Action<TapjoyViewType> tapjoy_view_closed_event;
	public static event Action<int> tapjoy_get_points_succeeded_event;
	public static event Action tapjoy_get_points_failed_event;
	public static event Action<int> tapjoy_spend_points_succeeded_event;
	public static event Action tapjoy_spend_points_failed_event;
#pragma warning restore CS0067

	internal static void raise_view_closed(TapjoyViewType view_type)
	{
		if (tapjoy_view_closed_event != null)
			tapjoy_view_closed_event(view_type);
	}

	internal static void raise_get_points_succeeded(int points)
	{
		if (tapjoy_get_points_succeeded_event != null)
			tapjoy_get_points_succeeded_event(points);
	}
} // TapjoyEventListener
