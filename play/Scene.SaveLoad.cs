// Saving and loading the items on the board: the CONFIGURATION object the item storage reads and the coin
// prefabs, each with its saved part, registered for Resources.Load under the names the storage saves the items'
// types by.
using System.Reflection;
using UnityEngine;

public static partial class Scene
{
	private static void save_load(GameObject machine, GameObject game)
	{
		new GameObject("CONFIGURATION").AddComponent<Configuration>();

		CoinDropSystem coin_drop_system = game.GetComponentInChildren<CoinDropSystem>();
		foreach (string field in new[] { "m_prefab_gold_coin", "m_prefab_gift_coin" })
		{
			GameObject prefab = (GameObject)typeof(CoinDropSystem).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(coin_drop_system);
			prefab.AddComponent<CoinSaveable>();
			Resources.register(prefab.name, prefab);
		}
	} // save_load()
} // Scene
