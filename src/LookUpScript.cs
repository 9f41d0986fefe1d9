/*
 * LookUpScript: looks up the Collection script of a prize line by its index. The collections are set by
 * CollectionsManager when it initializes.
 */

public static class LookUpScript
{
	public static Collection[] s_prize_line_collections = new Collection[0];

	//==========================================================================
	public static Collection prize_line_collection_script(int index)
	{
		return LookUpScript.s_prize_line_collections[index];
	} // prize_line_collection_script()
} // LookUpScript
