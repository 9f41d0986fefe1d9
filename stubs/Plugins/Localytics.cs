// Stand-in for the Localytics analytics plug-in: prints each event.
using System;

public static class Localytics
{
	public static void TagEvent(string name)
	{
		Console.WriteLine("localytics event: " + name);
	}
} // Localytics
