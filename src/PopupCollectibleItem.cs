/*
 * Popup that shows a collected item.
 */
public class PopupCollectibleItem : Popup
{
} // PopupCollectibleItem
