/*
 * ItemState: the life stage of an item spawned onto the playfield. An item is ACTIVE while in play, then
 * COLLECTED when it reaches the player, or DESTROY when it is to be removed.
 */

public enum ItemState
{
	ACTIVE,
	COLLECTED,
	DESTROY
} // ItemState
