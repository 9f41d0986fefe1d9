/*
 * Maker of the giant coins. A giant coin's prefab name is its coin type initial followed by the
 * static tag; gift_card_coin_id is the id of the giant coin given by the gift card bonus.
 */
public static class GiantCoiner
{
	private const string STATIC_TAG = "GiantCoin";

	public static int gift_card_coin_id = 0;

	//==========================================================================

	public static string get_static_tag()
	{
		return STATIC_TAG;
	} // get_static_tag()
} // GiantCoiner
