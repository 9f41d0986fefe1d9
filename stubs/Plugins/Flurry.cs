// Stand-in for the Flurry analytics plug-in: prints each event.
using System;

public static class Flurry
{
	public const string EVENT_TYPE_AD_WATCHED = "AD_WATCHED";

	public static void log_event(string name)
	{
		Console.WriteLine("flurry event: " + name);
	}
} // Flurry
