/*
 * Holds the player's saved settings: getSettings() hands out the one PlayerSettings, read from
 * PlayerPrefs on first use, and save() writes it back.
 */
using UnityEngine;

public static class PlayerDataManager
{
	private static PlayerSettings s_settings = null;

	//==========================================================================

	public static PlayerSettings getSettings()
	{
		if (PlayerDataManager.s_settings == null)
		{
			PlayerDataManager.s_settings = new PlayerSettings();
		} // if

		return PlayerDataManager.s_settings;
	} // getSettings()

	//==========================================================================

	// Reads the settings anew from PlayerPrefs, as the last run saved them.
	public static void load()
	{
		PlayerDataManager.s_settings = new PlayerSettings();

		return;
	} // load()

	//==========================================================================

	public static void save()
	{
		PlayerDataManager.getSettings().save();
		PlayerPrefs.Save();

		return;
	} // save()
} // PlayerDataManager
