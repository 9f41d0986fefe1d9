/*
 * Item interface of the drill bonus items, registered with the ItemHandler; it keeps the item
 * collector and the drills in the item storage.
 */
using System.Collections;

public class DrillItemInterface : ItemInterface
{
	private readonly ItemCollector m_item_collector;
	private readonly IEnumerable m_drills;

	public DrillItemInterface(ItemCollector item_collector, IEnumerable drills)
	{
		this.m_item_collector = item_collector;
		this.m_drills = drills;
		return;
	} // DrillItemInterface()
} // DrillItemInterface
