/*
 * Game tuning shared by the systems: the level cap, the level at which the ride refresh rate
 * goes down, the level bonus icon of each level, the prize spawn rates of each prize kind and
 * the float tuning flags (see GameFlags).
 */
using System.Collections.Generic;

public static class GameUtilsShared
{
	public enum PrizeId
	{
		PUZZLE
	} // PrizeId

	public const int BASE_RIDE_REFRESH_RATE_DECREASE_LEVEL = 4;

	private const int LEVEL_CAP = 300;

	// Level bonus icons, one per level in turn
	private static readonly string[] LEVEL_BONUS_ICON_NAMES =
	{
		"level_bonus_coin_wall",
		"level_bonus_coin_shower",
		"level_bonus_giant_coin",
		"level_bonus_silver_burst",
	};

	private static readonly Dictionary<PrizeId, int> PRIZE_RATE_MODIFIERS = new Dictionary<PrizeId, int>
	{
		{ PrizeId.PUZZLE, 40 },
	};

	private static readonly Dictionary<PrizeId, int> FREE_PRIZE_MINIMUMS = new Dictionary<PrizeId, int>
	{
		{ PrizeId.PUZZLE, 10 },
	};

	private static readonly Dictionary<PrizeId, int> GUARANTEED_PRIZES = new Dictionary<PrizeId, int>
	{
		{ PrizeId.PUZZLE, 60 },
	};

	private static readonly Dictionary<GameFlags, float> FLAG_FLOATS = new Dictionary<GameFlags, float>
	{
		{ GameFlags.P_NUM_POPUP_POINT, 1.0f },
	};

	//==========================================================================

	public static int get_level_cap()
	{
		return LEVEL_CAP;
	} // get_level_cap()

	//==========================================================================

	public static string get_level_bonus_icon_name(int level)
	{
		int index = ((level % LEVEL_BONUS_ICON_NAMES.Length) + LEVEL_BONUS_ICON_NAMES.Length) % LEVEL_BONUS_ICON_NAMES.Length;

		return LEVEL_BONUS_ICON_NAMES[index];
	} // get_level_bonus_icon_name()

	//==========================================================================

	public static int get_prize_rate_modifier(PrizeId prize_id)
	{
		return PRIZE_RATE_MODIFIERS[prize_id];
	} // get_prize_rate_modifier()

	//==========================================================================

	public static int get_free_prize_min(PrizeId prize_id)
	{
		return FREE_PRIZE_MINIMUMS[prize_id];
	} // get_free_prize_min()

	//==========================================================================

	public static int get_guaranteed_prize(PrizeId prize_id)
	{
		return GUARANTEED_PRIZES[prize_id];
	} // get_guaranteed_prize()

	//==========================================================================

	public static float get_flag_float(GameFlags flag)
	{
		return FLAG_FLOATS[flag];
	} // get_flag_float()
} // GameUtilsShared
