/*
 * Adds a serialized minimum count of items in play to a bonus test, with static collections,
 * storage and spawner references shared by every instance.
 */
using UnityEngine;

public class BonusTestGiantCoin : BonusTest
{
	[SerializeField] private int m_min_num_items_in_play;

	private static CollectionsManager s_collections_manager = null;
	private static ItemStorage s_item_storage;
	private static Spawner s_spawner;

	public static void init(CollectionsManager collections_manager, ItemStorage item_storage, Spawner spawner)
	{
		s_collections_manager = collections_manager;
		s_item_storage = item_storage;
		s_spawner = spawner;
	}
}
