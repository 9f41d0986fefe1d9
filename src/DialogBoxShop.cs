/*
 * The shop dialog box, opened for a shop type.
 */
using UnityEngine;

// The shop types.
public static class ShopKeys
{
	public const string SHOP_DOZER_DOLLAR = "shop_dozer_dollar";
} // ShopKeys

public class DialogBoxShop : Dialog
{
	//==========================================================================
	// Opens the shop of the given type, outside of any other purchase: the dozer dollar shop screen, as the main
	// screen's button opens it.
	public static void purchase_not_connected_shop_type(string shop_key)
	{
		DozerDollarShopScreenUI.get_instance().show();
	} // purchase_not_connected_shop_type()
} // DialogBoxShop
