/*
 * Work done when the player arrives on a new world day.
 */
using System.Collections;

public static class WelcomeManager
{
	/// <summary>
	/// A new world day brings new souvenirs, so they count as not seen yet; the day is then handled.
	/// </summary>
	public static IEnumerator welcomeManager_regen_and_check_souvenirs_logic()
	{
		MoreManager.souvenirs_seen = false;

		yield return null;

		WorldManager.is_new_world_day = false;
	} // welcomeManager_regen_and_check_souvenirs_logic()
} // WelcomeManager
