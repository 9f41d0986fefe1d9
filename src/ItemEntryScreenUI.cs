/*
 * The prizes screen, listing the item entries.
 */

public class ItemEntryScreenUI : folder_screen<ItemEntryScreenUI>
{
} // ItemEntryScreenUI
