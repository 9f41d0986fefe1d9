/*
 * Item interface of the magnet bonus items, registered with the ItemHandler; it keeps the item
 * collector and the magnets in the item storage: a magnet collected is kept there.
 */
using System.Collections.Generic;

public class MagnetItemInterface : ItemInterface
{
	private readonly ItemCollector m_item_collector;
	private readonly List<ItemCollectable> m_magnets;

	// The group of the magnet items.
	public const string GROUP_ID = "Magnet";

	public MagnetItemInterface(ItemCollector item_collector, List<ItemCollectable> magnets)
	{
		this.m_item_collector = item_collector;
		this.m_magnets = magnets;
		this.m_item_collector.on_item_collected_event += this.on_item_collected_listener;
		return;
	} // MagnetItemInterface()

	//==========================================================================
	private void on_item_collected_listener(ItemCollectable item)
	{
		if (item.GroupId == GROUP_ID)
		{
			this.m_magnets.Add(item);
		} // if

		return;
	} // on_item_collected_listener()
} // MagnetItemInterface
