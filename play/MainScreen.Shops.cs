// The shops on the main screen: the coin shop and dozer dollar shop buttons, and the two shop screens with their offer
// buttons, each bound to the game's command.
using UnityEngine;

public static partial class MainScreen
{
	private static void shops(GameObject root, GameObject main)
	{
		button(main, "CoinShop", "Coins", "ViewModel.menus.coin_shop_button_pressed");
		button(main, "DozerDollarShop", "Dozer Dollars", "ViewModel.menus.dozer_dollar_shop_button_pressed");

		GameObject coin_shop = ui(root, "CoinShopScreen");
		coin_shop.AddComponent<UIPanel>();
		Scene.set(coin_shop.AddComponent<CoinShopScreenUI>(), "m_screen_type", ScreenType.CoinShop);
		for (int tier = 1; tier <= 4; tier++)
		{
			button(coin_shop, "Tier" + tier, "Coins tier " + tier, "ViewModel.m_iap_helper.on_tier_" + tier + "_coins_button_click");
		}
		button(coin_shop, "RemoveAds", "Remove ads", "ViewModel.m_iap_helper.on_remove_ads_button_click");
		button(coin_shop, "StarterPack", "Starter pack", "ViewModel.m_iap_helper.on_starter_pack_button_click");
		button(coin_shop, "GetDozerDollars", "Dozer Dollars", "ViewModel.m_iap_helper.on_get_dozer_dollars_button_click");
		button(coin_shop, "Back", "Back", "ViewModel.m_iap_helper.on_coin_shop_back_button_click");
		label(coin_shop, "SaleTimeRemaining", "ViewModel.m_product_sale_manager.SaleTimeRemaining");

		GameObject dozer_dollar_shop = ui(root, "DozerDollarShopScreen");
		dozer_dollar_shop.AddComponent<UIPanel>();
		Scene.set(dozer_dollar_shop.AddComponent<DozerDollarShopScreenUI>(), "m_screen_type", ScreenType.DozerDollarShop);
		for (int tier = 1; tier <= 3; tier++)
		{
			button(dozer_dollar_shop, "Tier" + tier, "Dozer Dollars tier " + tier, "ViewModel.m_iap_helper.on_tier_" + tier + "_dozer_dollars_button_click");
		}
		button(dozer_dollar_shop, "Back", "Back", "ViewModel.menus.on_dozer_dollar_shop_back_button_click");

		return;
	} // shops()

	// A button showing its text, whose click runs the command at path.
	internal static GameObject button(GameObject parent, string name, string text, string path)
	{
		GameObject go = ui(parent, name);
		go.AddComponent<UILabel>().text = text;
		go.AddComponent<NguiOnClickBinding>().Path = path;

		return go;
	} // button()
} // MainScreen
