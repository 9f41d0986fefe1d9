// Analytics: the settings of the time tracking and the stopwatch of the time in game with what it tracks, the
// time to the first coin drop and to the first time out of coins.
using UnityEngine;

public static partial class Scene
{
	private static void analytics(GameObject machine, GameObject game)
	{
		system<ApsalaConfig>(game);
		GameObject tracking = child(game, "GameTimeTracking", Vector3.zero);
		child(tracking, "FirstCoinDropTracking", Vector3.zero).AddComponent<FirstCoinDropTracking>();
		set(child(tracking, "FirstTimeOutOfCoinsTracking", Vector3.zero).AddComponent<FirstTimeOutOfCoinsTracking>(), "m_first_coin_drop_save_key", "GameTime.FirstCoinDrop.Stop");
		tracking.AddComponent<GameTimeTracking>();
	} // analytics()
} // Scene
