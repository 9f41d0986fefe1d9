/*
 * Spawner.cs - looks up the coins and items that are in play on the board.
 */
using System.Collections.Generic;
using UnityEngine;

public class Spawner : MonoBehaviour
{
	//===========================================================
	// Every coin in the scene, those about to be deleted included.
	//===========================================================
	public List<Coin> AllCoinsReadIgnoreDelete
	{
		get { return new List<Coin>(FindObjectsOfType<Coin>()); }
	}

	//===========================================================
	// The items in play of the given type that belong to the given group.
	//===========================================================
	public IEnumerable<ItemCollectable> enumerate_items_by_type(System.Type item_type, string group_id)
	{
		List<ItemCollectable> items = new List<ItemCollectable>();

		foreach (ItemCollectable item in FindObjectsOfType<ItemCollectable>())
		{
			bool is_of_type = item_type.IsInstanceOfType(item) ||
							  (typeof(Component).IsAssignableFrom(item_type) && item.GetComponent(item_type) != null);

			if (is_of_type && item.GroupId == group_id)
			{
				items.Add(item);
			}
		}

		return items;
	} // enumerate_items_by_type()
} // Spawner
