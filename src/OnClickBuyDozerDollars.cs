/*
 * On click, passes the dozer dollar shop key to DialogBoxShop and closes the nearest parent
 * DialogBase through the manager that init must set first.
 */
using UnityEngine;

public class OnClickBuyDozerDollars : MonoBehaviour 
{
	private static DialogManager s_dialog_manager = null;

	public static void init(DialogManager dialog_manager)
	{
		s_dialog_manager = dialog_manager;
	}

	public void OnClick()
	{
		DialogBoxShop.purchase_not_connected_shop_type(ShopKeys.SHOP_DOZER_DOLLAR);
		s_dialog_manager.close(NGUITools.FindInParents<DialogBase>(gameObject).gameObject);
	}
}
