// Stand-in for the fenmero hub SDK: events and debug values are printed; there is no wallet server, so a
// registered handler is never called. The banner display keeps its state; nguiControls is the UI root that
// the scene hands to the hub.
using System;
using UnityEngine;

namespace fenmero
{
	public static class Hub
	{
		public static GameObject nguiControls;
		public static EventHandlerRegisterAssist eventHandlerRegisterAssist { get; } = new EventHandlerRegisterAssist();
		public static BannerDisplay BannerDisplay { get; } = new BannerDisplay();

		public static void dispatchEvent(string name, params string[] parameters)
		{
			Console.WriteLine("fenmero event: " + name + " " + string.Join(" ", parameters));
		}

		public static void fireDbg(string source, string key, string value)
		{
			Console.WriteLine("fenmero debug: " + source + " " + key + "=" + value);
		}
	} // Hub

	public class EventHandlerRegisterAssist
	{
		public void RegisterEventHandler(string source, string name, Action<int, string> handler)
		{
			Console.WriteLine("fenmero: register handler for " + source + " " + name);
		}
	} // EventHandlerRegisterAssist
}

// The scripts name it without the namespace.
public class BannerDisplay
{
	public enum BannerState
	{
		Offset_Bottom
	} // BannerState

	public BannerState CurrentBannerState { get; set; }
} // BannerDisplay
