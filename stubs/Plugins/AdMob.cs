// Stand-in for the AdMob Android plug-in: shows no banner, prints what it was asked to do.
using System;

public static class AndroidAdMobInterface
{
	public static void initialize()
	{
		Console.WriteLine("admob: initialize");
	}

	public static void initializeWithAppId(string appId)
	{
		Console.WriteLine("admob: initialize with app id " + appId);
	}

	public static void createBanner()
	{
		Console.WriteLine("admob: create banner");
	}

	public static void createNonSmartBanner()
	{
		Console.WriteLine("admob: create non-smart banner");
	}

	public static void showBanner()
	{
		Console.WriteLine("admob: show banner");
	}

	public static void hideBanner()
	{
		Console.WriteLine("admob: hide banner");
	}

	public static void appendApplicationPurchasedInfo(bool application_purchased)
	{
		Console.WriteLine("admob: application purchased " + application_purchased);
	}

	public static void destroyBanner()
	{
		Console.WriteLine("admob: destroy banner");
	}
} // AndroidAdMobInterface
