// The bonus items on the main screen: the button of the bonus item screen, and the screen with a button for each item
// on sale, which asks for its confirmation.
using UnityEngine;

public static partial class MainScreen
{
	private static void bonus_items(GameObject root, GameObject main)
	{
		button(main, "BonusItems", "Bonus items", "ViewModel.menus.bonus_items_button_pressed");

		GameObject screen = ui(root, "BonusItemScreen");
		screen.AddComponent<UIPanel>();
		screen.AddComponent<BonusItemScreenUI>();
		GameObject bomb = ui(screen, "Bomb");
		bomb.AddComponent<UILabel>().text = "Bomb";
		BonusItemConfirmationInfo info = new BonusItemConfirmationInfo();
		info.header_text = "Buy a bomb?";
		info.amount_in_cents = 300;
		Scene.set(bomb.AddComponent<BonusItemButton>(), "m_premium_item_identifier", "Bomb", "m_identifier", "Bomb", "m_confirmation_dialog_info", info);
		Scene.set(bomb.AddComponent<OnClickUseCallbackRegistry>(), "m_callback_name", "button_clicked", "m_callback_object", bomb);

		return;
	} // bonus_items()
} // MainScreen
