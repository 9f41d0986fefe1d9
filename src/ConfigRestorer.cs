/*
 * Switches that bring back original values of the configuration in place of tuned ones.
 */

public static class ConfigRestorer
{
	/// <summary>
	/// When true the floor keeps the friction of its physic material instead of the tuned one.
	/// </summary>
	public static bool UseOriginalFriction = false;
} // ConfigRestorer
