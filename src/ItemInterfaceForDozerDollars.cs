/*
 * Item interface of the dozer dollar items, registered with the ItemHandler.
 */
public class ItemInterfaceForDozerDollars : ItemInterface
{
} // ItemInterfaceForDozerDollars
