/*
 * A per-system hub for item outcomes: each method raises the matching event with the item, and
 * SystemType names the systems an interface can be registered under with
 * ItemCollector.add_interface.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemInterface
{
	public enum SystemType
	{
		Default,
		Coin,
		Prize,
		Puzzle
	}

	public delegate ItemCollectable ItemCreateDelegate(string group_id, string item_id);

	/// <summary>
	/// Maps each system id string to its SystemType.
	/// </summary>
	private static readonly Dictionary<string, SystemType> s_system_id_dictionary = new Dictionary<string, SystemType>()
	{
		{ "", SystemType.Default },
		{ "Coin" , SystemType.Coin },
		{ "Prize", SystemType.Prize },
		{ "Puzzle", SystemType.Puzzle }
	};

	public event System.Action<ItemCollectable> on_item_collected_event = delegate { };
	public event System.Action<ItemCollectable> on_item_guttered_event = delegate { };
	public event System.Action<ItemCollectable> on_item_discarded_event = delegate { };
	public event System.Action<ItemCollectable> on_item_delist_event = delegate { };
	/// <summary>
	/// Unlike the other events this one has no empty default handler, so it is null until something
	/// subscribes.
	/// </summary>
	public event ItemCreateDelegate on_item_created_event;

	public void collect_item(ItemCollectable item)
	{
		on_item_collected_event(item);
	}

	public void gutter_item(ItemCollectable item)
	{
		on_item_guttered_event(item);
	}

	public void discard_item(ItemCollectable item)
	{
		on_item_discarded_event(item);
	}

	public void delist_item(ItemCollectable item)
	{
		on_item_delist_event(item);
	}
}
