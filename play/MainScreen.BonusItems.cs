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
		Scene.set(screen.AddComponent<BonusItemScreenUI>(), "m_screen_type", ScreenType.STORE);
		bonus_item_button(screen, "Bomb", 300);
		bonus_item_button(screen, DrillItemInterface.GROUP_ID, 500);
		bonus_item_button(screen, MagnetItemInterface.GROUP_ID, 500);

		return;
	} // bonus_items()

	// The button of a bonus item, at its cost in dozer dollars (in cents).
	private static void bonus_item_button(GameObject screen, string identifier, int amount_in_cents)
	{
		GameObject go = ui(screen, identifier);
		go.AddComponent<UILabel>().text = identifier;
		BonusItemConfirmationInfo info = new BonusItemConfirmationInfo();
		info.header_text = "Buy a " + identifier + "?";
		info.amount_in_cents = amount_in_cents;
		Scene.set(go.AddComponent<BonusItemButton>(), "m_premium_item_identifier", identifier, "m_identifier", identifier, "m_confirmation_dialog_info", info);
		Scene.set(go.AddComponent<OnClickUseCallbackRegistry>(), "m_callback_name", "button_clicked", "m_callback_object", go);
		GameObject cost = ui(go, "Cost");
		cost.AddComponent<UILabel>();
		Scene.set(cost.AddComponent<ValueTextFieldBinding>(), "m_named_value", "cost");

		return;
	} // bonus_item_button()
} // MainScreen
