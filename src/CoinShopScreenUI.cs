/*
 * The coin shop screen.
 */

public class CoinShopScreenUI : folder_screen<CoinShopScreenUI>
{
	// The kinds of shop the screen shows.
	public enum SHOP_TYPES
	{
		COIN,
	} // SHOP_TYPES
} // CoinShopScreenUI
