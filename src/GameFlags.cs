/*
 * Tuning flags of the game, read through GameUtilsShared.get_flag_float.
 */
public enum GameFlags
{
	P_NUM_POPUP_POINT
} // GameFlags
