// Stand-in for the Facebook SDK: initializing logs in a local player; the Graph API answers the player's own
// profile, an empty friend list and no app requests; other calls (deletes) succeed.
using System;
using System.Collections.Generic;

public enum HttpMethod
{
	GET,
	POST,
	DELETE
} // HttpMethod

public static class FB
{
	public static bool IsInitialized { get; private set; }
	public static bool IsLoggedIn { get; private set; }

	public static void Init(Action onInitComplete)
	{
		Console.WriteLine("facebook: init, local player logged in");
		IsInitialized = true;
		IsLoggedIn = true;
		if (onInitComplete != null)
			onInitComplete();
	}

	public static void LogOut()
	{
		Console.WriteLine("facebook: log out");
		IsLoggedIn = false;
	}

	public static void ActivateApp()
	{
		Console.WriteLine("facebook: activate app");
	}

	public static void API(string query, HttpMethod method, Action<string, object> callback, Dictionary<string, string> formData = null)
	{
		Console.WriteLine("facebook: " + method + " " + query);
		if (callback == null)
			return;

		Dictionary<string, object> result = new Dictionary<string, object>();
		if (query.Contains("friends"))
		{
			result["friends"] = new Dictionary<string, object> { { "data", new List<object>() } };
		}
		else if (query.StartsWith("/apprequests"))
		{
			result["data"] = new List<object>();
		}
		else if (query.StartsWith("/me"))
		{
			result["id"] = "local";
			result["name"] = "Player";
		}
		callback(null, result);
	}

	private static int s_request_count;

	// A request is printed and reported sent, with its id.
	public static void AppRequest(string message, string[] to, string data, string title, Action<string> callback)
	{
		Console.WriteLine("facebook: app request \"" + title + "\": " + message);
		if (callback != null)
			callback("request-" + (++s_request_count));
	}
} // FB
