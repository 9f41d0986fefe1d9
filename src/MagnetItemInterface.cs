/*
 * Item interface of the magnet bonus items, registered with the ItemHandler; it keeps the item
 * collector and the magnets in the item storage.
 */
using System.Collections;

public class MagnetItemInterface : ItemInterface
{
	private readonly ItemCollector m_item_collector;
	private readonly IEnumerable m_magnets;

	public MagnetItemInterface(ItemCollector item_collector, IEnumerable magnets)
	{
		this.m_item_collector = item_collector;
		this.m_magnets = magnets;
		return;
	} // MagnetItemInterface()
} // MagnetItemInterface
