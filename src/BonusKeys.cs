/*
 * Keys of the player's bonus values (see PlayerBonuses).
 */
public static class BonusKeys
{
	public const string DYN_COIN_DROPPER_CAN_DROP_MULT = "DynCoinDropperCanDropMult";
} // BonusKeys
