// Stand-in for the Chartboost ad plug-in: an interstitial is always ready; showing it shows nothing and it closes at once,
// which ChartboostManager reports as the plug-in's manager does.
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
		ChartboostManager.didDismissInterstitialEvent?.Invoke("Default");
	}
} // Chartboost

public static class ChartboostManager
{
	public static Action<string> didDismissInterstitialEvent;
	public static Action<string> didFailToLoadInterstitialEvent;
} // ChartboostManager
