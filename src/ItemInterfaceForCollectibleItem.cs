/*
 * Item interface of the collectible items, registered with the ItemHandler; it keeps the popup
 * that shows a collectible item.
 */
public class ItemInterfaceForCollectibleItem : ItemInterface
{
	private readonly PopupCollectibleItem m_popup;

	public ItemInterfaceForCollectibleItem(PopupCollectibleItem popup)
	{
		this.m_popup = popup;
		return;
	} // ItemInterfaceForCollectibleItem()
} // ItemInterfaceForCollectibleItem
