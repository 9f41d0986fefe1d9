// Stand-in for NGUI's Localization and UILocalize. The game ships no language file, so a key's text is the key
// itself; UILocalize puts it on its label when it starts and whenever its key changes. formatTime and
// localizeNumber are the game's additions to Localization.
using System.Globalization;
using UnityEngine;

public class Localization : MonoBehaviour
{
	// The text of a key in the current language: with no language file, the key.
	public static string Get(string key)
	{
		return key;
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
