/*
 * SpawnableObject: limits of the area that spawned objects (coins, prizes) may occupy on the playfield.
 * UPPER_SPAWN_LIMIT is the largest z at which an object is still in the play area.
 */

public static class SpawnableObject
{
	public const float UPPER_SPAWN_LIMIT = 0.5f;
} // SpawnableObject
