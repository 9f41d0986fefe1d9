/*
 * The player's bonus values by bonus key (see BonusKeys). Coins holds the coin bonuses, each a
 * multiplier that starts at 1.
 */
using System.Collections.Generic;

public static class PlayerBonuses
{
	public static readonly Dictionary<string, int> Coins = new Dictionary<string, int>
	{
		{ BonusKeys.DYN_COIN_DROPPER_CAN_DROP_MULT, 1 },
	};
} // PlayerBonuses
