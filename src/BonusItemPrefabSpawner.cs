/*
 * A bonus item whose purchase spawns copies of its item prefab (a bomb, a drill, a magnet) onto
 * the board, each pushed by the spawn force.
 */
using UnityEngine;

public class BonusItemPrefabSpawner : BonusItemSpawner
{
	[SerializeField] private GameObject m_item_prefab;

	//==========================================================================
	protected override GameObject[] create_items(int num_items)
	{
		GameObject[] items = new GameObject[num_items];
		for (int i = 0; i < num_items; ++i)
		{
			items[i] = (GameObject)Instantiate(m_item_prefab);
			ItemStorage.instance.add_item_collectable(items[i].GetComponent<ItemCollectable>());
		} // for

		return items;
	} // create_items()

	//==========================================================================
	protected override void apply_spawn_forces(GameObject item, Vector3 spawn_force)
	{
		item.GetComponent<Rigidbody>().AddForce(spawn_force, ForceMode.Impulse);

		return;
	} // apply_spawn_forces()
} // BonusItemPrefabSpawner
