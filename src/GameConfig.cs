/*
 * The game's configured key strings (the names of HUD objects, for one), set from the config;
 * a key not configured stands for itself.
 */
using System.Collections.Generic;

public static class GameConfig
{
	private static Dictionary<string, string> s_key_strings = new Dictionary<string, string>();

	//==========================================================================
	public static string getKeyString(string key)
	{
		string value;
		if (s_key_strings.TryGetValue(key, out value))
		{
			return value;
		} // if

		return key;
	} // getKeyString()
} // GameConfig
