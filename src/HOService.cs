/*
 * Whether the player is in an advance slot, set by the game; leaving the slots then asks for no
 * new-session interstitial.
 */
public static class HOService
{
	public static bool in_advance_slot = false;

	//==============================================================================================

	public static bool is_in_advance_slot()
	{
		return in_advance_slot;
	} // is_in_advance_slot()
} // HOService
