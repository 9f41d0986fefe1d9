/*
 * Session.cs - facts about the player's play sessions: when the game was last played.
 */

public static class Session
{
	// When the player last played; the game's session code sets it.
	public static System.DateTime LastPlayed = System.DateTime.Now;
} // Session
