/*
 * Whether the device is connected to the network: always, as nothing changes it.
 * should_send_network_request tells whether a network request may go out now (and why not).
 */

public static class ConnectionMonitor
{
	private const string REASON_NOT_CONNECTED = "not connected to the network";

	private static bool s_is_connected = true;

	/// <summary>
	/// Nothing raises it, as the connection never changes.
	/// </summary>
	public static event System.Action<bool> on_connection_changed_event;

	/// <summary>
	/// Why the last request checked with should_send_network_request may not be sent (empty when it may).
	/// </summary>
	public static string can_send_request_reason = "";

	public static bool is_connected
	{
		get { return s_is_connected; }
	} // is_connected

	//==========================================================================================

	public static bool should_send_network_request(string usage_key)
	{
		if (!s_is_connected)
		{
			can_send_request_reason = usage_key + ": " + REASON_NOT_CONNECTED;
			return false;
		} // if

		can_send_request_reason = "";

		return true;
	} // should_send_network_request()
} // ConnectionMonitor
