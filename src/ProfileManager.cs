/*
 * The player's starter pack state, read from PlayerPrefs: whether it was bought, and whether its
 * offer time ran out. ProductSaleManager writes both keys: the purchase, and the offer's end when
 * it first turns the starter pack on.
 */
using System;
using UnityEngine;

public static class ProfileManager
{
	public const string STARTER_PACK_PURCHASED_SAVE_KEY = "StarterPackSale.DisabledFromPurchase";
	public const string STARTER_PACK_TIMER_END_SAVE_KEY = "ProfileManager::StarterPackTimerEnd";

	//==============================================================================================

	public static bool has_purchased_starter_pack()
	{
		return PlayerPrefs.GetInt(STARTER_PACK_PURCHASED_SAVE_KEY, 0) != 0;
	} // has_purchased_starter_pack()

	//==============================================================================================

	/// <summary>
	/// True once the saved end of the offer (UTC ticks) has passed; false while none is saved.
	/// </summary>
	public static bool has_starter_pack_timer_expired()
	{
		long end_ticks;
		if (!long.TryParse(PlayerPrefs.GetString(STARTER_PACK_TIMER_END_SAVE_KEY, string.Empty), out end_ticks))
		{
			return false;
		}
		return DateTime.UtcNow.Ticks >= end_ticks;
	} // has_starter_pack_timer_expired()
} // ProfileManager
