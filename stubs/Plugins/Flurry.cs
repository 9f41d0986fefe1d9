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

// Stand-in for the plug-in's ad spaces: an ad is always to be had; fetched, it is shown at once and closed, and a
// video is watched to its end. The answers are the plug-in's messages to the object that asked.
public static class FlurryAds
{
	public static bool is_ad_ready(string ad_space)
	{
		return true;
	}

	public static void fetch_and_display_ad(string ad_space, UnityEngine.GameObject receiver)
	{
		Console.WriteLine("flurry: show ad " + ad_space);
		receiver.SendMessage("on_space_did_receive_ad", ad_space, UnityEngine.SendMessageOptions.DontRequireReceiver);
		receiver.SendMessage("on_ad_opened", ad_space, UnityEngine.SendMessageOptions.DontRequireReceiver);
		receiver.SendMessage("on_video_completed", ad_space, UnityEngine.SendMessageOptions.DontRequireReceiver);
	}
} // FlurryAds
