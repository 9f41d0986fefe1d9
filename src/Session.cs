/*
 * Session.cs - facts about the player's play sessions: when the game was last played.
 */

public static class Session
{
	// When the player last played; nothing sets it, so it holds DateTime.Now at its first use.
	public static System.DateTime LastPlayed = System.DateTime.Now;
} // Session
