// Stand-in for the PlayHaven ad plug-in: a content request is printed and never shown, so no reward is granted.
using System;

public static class PlayHaven
{
	public static void showContent(string placement_id)
	{
		Console.WriteLine("playhaven: content " + placement_id + " requested, none shown");
	}

	public class Reward
	{
		public int get_quantity()
		{
			return 0;
		}

		public string get_type()
		{
			return string.Empty;
		}
	} // Reward

	public class Error
	{
	} // Error

	public enum DismissType
	{
	} // DismissType
} // PlayHaven
