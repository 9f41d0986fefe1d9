/*
 * Values the game keeps globally from the server, such as the cost slot of the bonus item.
 */

public static class Glb
{
	// What the server sent for the bonus item on offer.
	public class BonusItemFromServer
	{
		public SmartValue<string> name_cost = new SmartValue<string>("name_cost");
	} // BonusItemFromServer

	public static BonusItemFromServer bonus_item_from_server = new BonusItemFromServer();
} // Glb
