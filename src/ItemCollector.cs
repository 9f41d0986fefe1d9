/*
 * Central relay for item outcomes: collect_item, gutter_item and discard_item just raise the
 * matching event with the item, and add_interface registers at most one ItemInterface per system
 * type.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemCollector : Singleton<ItemCollector>
{
	private Dictionary<ItemInterface.SystemType, ItemInterface> m_item_interfaces = new Dictionary<ItemInterface.SystemType, ItemInterface>();

	/// <summary>
	/// Each event starts with an empty handler so raising never meets null.
	/// </summary>
	public event System.Action<ItemCollectable> on_item_collected_event = delegate {  };  
	public event System.Action<ItemCollectable> on_item_guttered_event = delegate {  };  
	public event System.Action<ItemCollectable> on_item_discarded_event = delegate {  };  

	public void add_interface(ItemInterface.SystemType type, ItemInterface item_interface)
	{
		// Besides this editor assert, Dictionary.Add throws on a duplicate key.
		Debug.Assert(!m_item_interfaces.ContainsKey(type), "Item interface type already added: " + type);

		m_item_interfaces.Add(type, item_interface);
	}

	public void collect_item(ItemCollectable item_collectable)
	{
		on_item_collected_event(item_collectable);
	}

	public void gutter_item(ItemCollectable item_collectable)
	{
		on_item_guttered_event(item_collectable);
	}

	public void discard_item(ItemCollectable item_collectable)
	{
		on_item_discarded_event(item_collectable);
	}
}
