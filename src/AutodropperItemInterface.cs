/*
 * Item interface of the auto coin dropper items, registered with the ItemHandler.
 */
public class AutodropperItemInterface : ItemInterface
{
} // AutodropperItemInterface
