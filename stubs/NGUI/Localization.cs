// Stand-in for NGUI's Localization and UILocalize. A key's text comes from the game's language file (Resources/English.txt),
// else it is the key itself; UILocalize puts it on its label when it starts and whenever its key changes. formatTime and
// localizeNumber are the game's additions to Localization.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public class Localization : MonoBehaviour
{
	private static Dictionary<string, string> s_texts = null;

	// The text of a key in the current language, from the game's language file ("key = text" lines); else the key.
	public static string Get(string key)
	{
		if (s_texts == null)
		{
			s_texts = new Dictionary<string, string>();
			string path = Path.Combine(AppContext.BaseDirectory, "Resources", "English.txt");
			foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
			{
				int equals = line.IndexOf('=');
				if (equals > 0) { s_texts[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim(); }
			}
		}
		string text;
		return s_texts.TryGetValue(key, out text) ? text : key;
	}

	// A count of minutes as hours and minutes, "h:mm".
	public static string formatTime(int minutes)
	{
		return (minutes / 60).ToString(CultureInfo.InvariantCulture) + ":" + (minutes % 60).ToString("00", CultureInfo.InvariantCulture);
	}

	// A whole number with thousands separators, "12,345".
	public static string localizeNumber(int number)
	{
		return number.ToString("N0", CultureInfo.InvariantCulture);
	}
} // Localization

public class UILocalize : MonoBehaviour
{
	public string key;
	private string m_localized_key;

	private void Start()
	{
		localize();
	}

	private void Update()
	{
		if (key != m_localized_key) { localize(); }
	}

	private void localize()
	{
		UILabel label = GetComponent<UILabel>();
		if (string.IsNullOrEmpty(key) && label != null) { key = label.text; }
		m_localized_key = key;
		if (label != null && !string.IsNullOrEmpty(key)) { label.text = Localization.Get(key); }
	}
} // UILocalize
