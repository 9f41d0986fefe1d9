/*
 * The limbo configuration, set from the server config: the artwork the shops use.
 */

public static class ConfigLimbo
{
	public static string limbo_artwork = "";
} // ConfigLimbo
