/*
 * The player's preferences store: integer and boolean values kept under string keys in Unity's
 * PlayerPrefs. SlotsPlayer.instance.prefs is the one the game reads and writes.
 */
using UnityEngine;

public class PreferencesBase
{
	//==============================================================================================

	/// <summary>
	/// The integer saved under key, or default_value when nothing is saved there.
	/// </summary>
	public int GetInt(string key, int default_value)
	{
		return PlayerPrefs.GetInt(key, default_value);
	} // GetInt()

	//==============================================================================================

	public void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);

		return;
	} // SetInt()

	//==============================================================================================

	/// <summary>
	/// Booleans are kept as the integers 1 and 0.
	/// </summary>
	public void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);

		return;
	} // SetBool()
} // PreferencesBase
