/*
 * State of the player's coin stash that the coin code keeps up to date.
 */

public static class CoinStashUpdater
{
	/// <summary>
	/// True while the player has no coins left to drop.
	/// </summary>
	public static bool s_is_out_of_coins = false;
} // CoinStashUpdater
