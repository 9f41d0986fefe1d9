/*
 * GCWebCalls.cs - web downloads of the game: load_texture fetches an image by URL and hands the
 * finished download to its callback (null when it failed), keeping it for later calls when asked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GCWebCalls
{
	private static Dictionary<string, WWW> s_texture_cache = new Dictionary<string, WWW>();

	//===========================================================
	public static void load_texture(string url, Action<WWW> on_loaded, bool use_cache)
	{
		WWW www;

		if (use_cache && s_texture_cache.TryGetValue(url, out www))
		{
			on_loaded(www);
			return;
		} // if

		www = new WWW(url);

		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.Log("GCWebCalls.load_texture(): " + www.error);
			on_loaded(null);
			return;
		} // if

		if (use_cache)
		{
			s_texture_cache[url] = www;
		} // if

		on_loaded(www);

		return;
	} // load_texture()
} // GCWebCalls
