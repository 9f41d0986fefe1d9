/*
 * Item interface of the earnable items, registered with the ItemHandler.
 */
public class EarnableItemInterface : ItemInterface
{
} // EarnableItemInterface
