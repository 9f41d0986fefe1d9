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
	// Opens the shop of the given type, outside of any other purchase.
	public static DialogBoxShop purchase_not_connected_shop_type(string shop_key)
	{
		return Dialog.instance.G2U_CreateDialog<DialogBoxShop>(shop_key);
	} // purchase_not_connected_shop_type()
} // DialogBoxShop
