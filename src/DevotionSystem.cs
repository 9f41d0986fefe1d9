/*
 * Tracks the devotion experiment for ad farming: whether it is enabled for this player, and how many
 * interstitials were requested today. The daily count is kept in PlayerPrefs with the day it
 * belongs to, and starts again from zero on a new day.
 */
using System;
using UnityEngine;

public static class DevotionSystem
{
	private const string DAILY_FARMING_COUNT_SAVE_KEY = "DevotionSystem::DailyFarmingCount";
	private const string DAILY_FARMING_DAY_SAVE_KEY = "DevotionSystem::DailyFarmingDay";

	/// <summary>
	/// Nothing sets it, so it stays false.
	/// </summary>
	public static bool enabled = false;

	//==============================================================================================

	public static bool get_enabled()
	{
		return enabled;
	} // get_enabled()

	//==============================================================================================

	/// <summary>
	/// The number of interstitials counted today.
	/// </summary>
	private static int get_daily_farming_count()
	{
		if (PlayerPrefs.GetString(DAILY_FARMING_DAY_SAVE_KEY, string.Empty) != today())
		{
			return 0;
		}
		return PlayerPrefs.GetInt(DAILY_FARMING_COUNT_SAVE_KEY, 0);
	} // get_daily_farming_count()

	//==============================================================================================

	/// <summary>
	/// Counts one more interstitial request for today.
	/// </summary>
	public static void increment_daily_farming_count()
	{
		int count = get_daily_farming_count() + 1;

		PlayerPrefs.SetString(DAILY_FARMING_DAY_SAVE_KEY, today());
		PlayerPrefs.SetInt(DAILY_FARMING_COUNT_SAVE_KEY, count);

		return;
	} // increment_daily_farming_count()

	//==============================================================================================

	private static string today()
	{
		return DateTime.Now.ToString("yyyy-MM-dd");
	} // today()
} // DevotionSystem
