/*
 * Names of the player settings saved in PlayerPrefs.
 */

public static class SettingParams
{
	public const string VOLUME_OPTION = "volume2";
} // SettingParams
