/*
 * Item interface of the drill bonus items, registered with the ItemHandler; it keeps the item
 * collector and the drills in the item storage: a drill collected is kept there.
 */
using System.Collections.Generic;

public class DrillItemInterface : ItemInterface
{
	private readonly ItemCollector m_item_collector;
	private readonly List<ItemCollectable> m_drills;

	// The group of the drill items.
	public const string GROUP_ID = "Drill";

	public DrillItemInterface(ItemCollector item_collector, List<ItemCollectable> drills)
	{
		this.m_item_collector = item_collector;
		this.m_drills = drills;
		this.m_item_collector.on_item_collected_event += this.on_item_collected_listener;
		return;
	} // DrillItemInterface()

	//==========================================================================
	private void on_item_collected_listener(ItemCollectable item)
	{
		if (item.GroupId == GROUP_ID)
		{
			this.m_drills.Add(item);
		} // if

		return;
	} // on_item_collected_listener()
} // DrillItemInterface
