/*
 * Item interface of the flag items, registered with the ItemHandler; it keeps the popup that
 * shows a non-collectible item.
 */
public class ItemInterfaceForFlag : ItemInterface
{
	private readonly PopupNonCollectibleItem m_popup;

	public ItemInterfaceForFlag(PopupNonCollectibleItem popup)
	{
		this.m_popup = popup;
		return;
	} // ItemInterfaceForFlag()
} // ItemInterfaceForFlag
