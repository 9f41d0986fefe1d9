/*
 * Keeps a list of the ItemCollectables currently inside this object's trigger, subscribing to each
 * one's delete event while it is inside so a deleted item leaves the list even without a trigger
 * exit.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemCollisionTracker : MonoBehaviour
{
	private List<ItemCollectable> m_items = new List<ItemCollectable>();
	
	void OnTriggerEnter(Collider collider)
	{
		ItemCollectable item_collectable = collider.GetComponent<ItemCollectable>();
		if (item_collectable != null)
		{
			m_items.Add(item_collectable);

			item_collectable.on_delete_event += on_item_delete_listener;
		}
	}

	void OnTriggerExit(Collider collider)
	{
		ItemCollectable item_collectable = collider.GetComponent<ItemCollectable>();
		if (item_collectable != null)
		{
			// Unsubscribed before removal so no handler stays attached to an item that has left.
			item_collectable.on_delete_event -= on_item_delete_listener;

			m_items.Remove(item_collectable);
		}
	}

	private void on_item_delete_listener(ItemCollectable item)
	{
		item.on_delete_event -= on_item_delete_listener;

		m_items.Remove(item);
	}
}
