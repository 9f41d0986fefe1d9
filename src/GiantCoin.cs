/*
 * A giant coin prefab. Each giant coin prefab registers itself under the hash code of its name
 * when it awakes; StaticInstantiate makes a copy of the prefab registered under a name hash.
 */
using System.Collections.Generic;
using UnityEngine;

public class GiantCoin : MonoBehaviour
{
	private const string CLONE_NAME_SUFFIX = "(Clone)";

	private static readonly Dictionary<int, GameObject> s_prefabs_by_name_hash = new Dictionary<int, GameObject>();

	//==========================================================================

	private void Awake()
	{
		GiantCoin.register(this.gameObject);

		return;
	} // Awake()

	//==========================================================================

	// Registers a giant coin prefab under the hash code of its name, the first one of a name.
	public static void register(GameObject giant_coin)
	{
		string prefab_name = giant_coin.name.Replace(CLONE_NAME_SUFFIX, string.Empty);
		int name_hash = prefab_name.GetHashCode();

		if (GiantCoin.s_prefabs_by_name_hash.ContainsKey(name_hash) == false)
		{
			GiantCoin.s_prefabs_by_name_hash[name_hash] = giant_coin;
		} // if

		return;
	} // register()

	//==========================================================================

	// Copies the prefab registered under name_hash at the position and rotation given.
	public static GameObject StaticInstantiate(int name_hash, Vector3 position, Quaternion rotation, bool activate, bool keep_prefab_name)
	{
		GameObject prefab;

		if (GiantCoin.s_prefabs_by_name_hash.TryGetValue(name_hash, out prefab) == false)
		{
			Debug.LogError("No giant coin prefab registered for name hash " + name_hash);
			return null;
		} // if

		GameObject giant_coin = (GameObject)Object.Instantiate(prefab, position, rotation);

		if (keep_prefab_name == true)
		{
			giant_coin.name = prefab.name;
		} // if

		giant_coin.SetActive(activate);

		return giant_coin;
	} // StaticInstantiate()
} // GiantCoin
