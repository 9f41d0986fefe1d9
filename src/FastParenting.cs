/*
 * Set while the game tears down its object hierarchy, so that objects being unloaded know not to
 * destroy what is already going away.
 */

public static class FastParenting
{
	public static bool IsDestroying = false;
} // FastParenting
