// Stand-in for the Bugsnag crash-reporting plug-in: prints each breadcrumb and error.
using System;

public static class Bugsnag
{
	public static void LeaveBreadcrumb(string message)
	{
		Console.WriteLine("bugsnag breadcrumb: " + message);
	}

	public static void Notify(Exception exception)
	{
		Console.WriteLine("bugsnag notify: " + exception.Message);
	}
} // Bugsnag
