/*
 * CollectablesManager.cs - keeps count of the collectables (prizes) the player has collected this
 * run, by prize id, from the item handler's prize events.
 */
using System.Collections.Generic;

public static class CollectablesManager
{
	private static Dictionary<string, int> s_collected_counts = null;

	//===========================================================
	// Starts counting; a second call keeps the counts already made.
	//===========================================================
	public static void init()
	{
		if (s_collected_counts != null)
		{
			return;
		}

		s_collected_counts = new Dictionary<string, int>();

		ItemHandler.on_prize_collected_event += on_prize_collected_listener;

		return;
	} // init()

	//===========================================================
	private static void on_prize_collected_listener(string prize_id, int amount, bool rescued_from_gutter)
	{
		int count = 0;
		s_collected_counts.TryGetValue(prize_id, out count);
		s_collected_counts[prize_id] = count + amount;

		return;
	} // on_prize_collected_listener()
} // CollectablesManager
