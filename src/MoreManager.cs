/*
 * State of the "more" section: whether the player has seen the souvenirs it shows, and the key it
 * is saved under.
 */

public static class MoreManager
{
	public static bool souvenirs_seen = false;
} // MoreManager

public static class MoreSaveKeys
{
	public const string souvenirs_seen = "souvenirs_seen";
} // MoreSaveKeys
