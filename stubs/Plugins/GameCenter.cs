// Stand-in for Prime31's GameCenter plug-in: logs in a local player at once; achievements and scores are printed.
using System;

public static class GameCenterBinding
{
	public static void authenticateLocalPlayer()
	{
		Console.WriteLine("game center: authenticate local player");
		// Success is raised inside this call, so only handlers subscribed beforehand hear it; Game
		// Center on a device answers later and can fail.
		GameCenterManager.raise_player_authenticated();
	}

	public static void setAchievementDescriptions(string[] identifiers)
	{
		Console.WriteLine("game center: set achievement descriptions");
	}

	public static void resetAchievements()
	{
		Console.WriteLine("game center: reset achievements");
	}

	public static void reportAchievement(string identifier, float percentComplete)
	{
		Console.WriteLine("game center: report achievement " + identifier + " " + percentComplete + "%");
	}

	public static void retrieveAchievements()
	{
		Console.WriteLine("game center: retrieve achievements");
	}

	public static void reportScore(long score, string leaderboardId)
	{
		Console.WriteLine("game center: report score " + score + " to " + leaderboardId);
	}
} // GameCenterBinding

public static class GameCenterManager
{
	public static event Action<bool, string> playerAuthenticatedEvent;

	internal static void raise_player_authenticated()
	{
		if (playerAuthenticatedEvent != null)
			playerAuthenticatedEvent(true, null);
	}
} // GameCenterManager
