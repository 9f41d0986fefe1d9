/*
 * NetworkUsageKeys.cs - the keys of the kinds of network request the game asks
 * NetworkConnectivity about.
 */

public static class NetworkUsageKeys
{
	public const string SEND_FACEBOOK_REQUEST = "SEND_FACEBOOK_REQUEST";
} // NetworkUsageKeys
