/*
 * GameConstants.cs - constants shared across the game.
 */

public static class GameConstants
{
	// Name shown for a player whose social profile has none.
	public const string DEFAULT_PLAYER_NAME = "Player";
} // GameConstants
