/*
 * Popup that shows an item which is not collected. Made from the popup prefab it copies.
 */
public class PopupNonCollectibleItem : Popup
{
	private PopupNonCollectibleItem m_prefab;

	public PopupNonCollectibleItem()
	{
		this.m_prefab = null;
		return;
	} // PopupNonCollectibleItem()

	public PopupNonCollectibleItem(PopupNonCollectibleItem prefab)
	{
		this.m_prefab = prefab;
		return;
	} // PopupNonCollectibleItem()
} // PopupNonCollectibleItem
