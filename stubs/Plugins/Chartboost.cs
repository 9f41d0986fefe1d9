// Stand-in for the Chartboost ad plug-in: an interstitial is always ready; showing it shows nothing and it closes at once.
using System;

public static class Chartboost
{
	public static bool hasInterstitial(string location)
	{
		return true;
	}

	public static void showInterstitial()
	{
		Console.WriteLine("chartboost: show interstitial");
	}
} // Chartboost
