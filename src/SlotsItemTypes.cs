/*
 * SlotsItemTypes: the item types of the slot machine. trigger_time_travel_slot_type names the prize line
 * whose slot gets the time travel boost.
 */

public static class SlotsItemTypes
{
	public enum trigger_time_travel_slot_type
	{
		Bears
	} // trigger_time_travel_slot_type
} // SlotsItemTypes
