/*
 * SlotsInfo: tuning values of the slot machine side of the game. The number of prizes the player must tap
 * before Dozer Dollars unlock.
 */

public static class SlotsInfo
{
	public const int PRIZES_TAPPED_FOR_DOZER_DOLLARS = 10;
} // SlotsInfo
