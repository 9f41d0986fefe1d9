/*
 * Crash detection of the player's runs: the build number of the last run is kept in the player
 * prefs under LATEST_ITERATION_OF_COIN_DOZER_THAT_WAS_RUN_BY_PLAYER_PREFS_KEY, so a later run
 * can tell which build ran before it.
 */
public static class PlayerCrash
{
	public const string LATEST_ITERATION_OF_COIN_DOZER_THAT_WAS_RUN_BY_PLAYER_PREFS_KEY = "PlayerCrash.LatestIterationRun";
} // PlayerCrash
