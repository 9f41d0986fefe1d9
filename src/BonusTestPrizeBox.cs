/*
 * Adds a serialized minimum count of prizes in play to a bonus test, with one static collections
 * manager shared by every instance.
 */
using UnityEngine;

public class BonusTestPrizeBox : BonusTest
{
	[SerializeField] private int m_min_num_prizes_in_play;

	private static CollectionsManager s_collections_manager = null;

	public static void init(CollectionsManager collections_manager)
	{
		s_collections_manager = collections_manager;
	}
}
