/*
 * World state that the loading screen checks: whether a new world day has begun, and the keys it is
 * saved under.
 */

public static class WorldManager
{
	/// <summary>
	/// True once a new world day has begun and its souvenirs are not handed out yet.
	/// </summary>
	public static bool is_new_world_day = false;
} // WorldManager

public static class WorldSaveKeys
{
	public static class Collectible
	{
		public const string new_world_day = "new_world_day";
	} // Collectible
} // WorldSaveKeys
