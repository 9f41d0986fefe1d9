// Stand-in for the PlayHaven ad plug-in: a content request is printed and never shown, so no reward is granted;
// PlayHavenManager reports the content as displayed and dismissed at once.
using System;

public static class PlayHaven
{
	public static void showContent(string placement_id)
	{
		Console.WriteLine("playhaven: content " + placement_id + " requested, none shown");
		PlayHavenManager.OnWillDisplayContent?.Invoke(0);
		PlayHavenManager.OnDismissContent?.Invoke(0, DismissType.PHPublisherContentUnitTriggeredDismiss);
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
		PHPublisherContentUnitTriggeredDismiss,
	} // DismissType
} // PlayHaven

public static class PlayHavenManager
{
	public static Action<int> OnWillDisplayContent;
	public static Action<int, PlayHaven.DismissType> OnDismissContent;
	public static Action<int, PlayHaven.Error> OnErrorContentRequest;
} // PlayHavenManager
