/// <summary>
/// Keeps static fields for a maximum time deviation, a number of server query attempts and the
/// attempts remaining, a list of time server addresses, and a bool callback; all of its members are
/// private.
/// </summary>
public static class TimeDifferenceDetector
{
	private static int s_max_time_deviation;
	private static int s_num_server_query_attempts;
	private static int s_num_attempts_remaining;
	private static System.Action<bool> s_server_time_exceeds_deviation;
	private static string[] s_time_server_addresses = null;

	private static void set_max_time_deviation(int max_time_deviation)
	{
	}

	private static void check_server_time(bool connected)
	{
	}

	private static void connected_callback(System.IAsyncResult result)
	{
	}

	private static void register_server_time_exceeds_deviation_delegate(System.Action<bool> deviation_delegate)
	{
	}

	private static void unregister_server_time_exceeds_deviation_delegate(System.Action<bool> deviation_delegate)
	{
	}
}
