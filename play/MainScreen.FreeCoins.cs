// The free coins button of the main screen: it opens the free coins screen through Menus.
using UnityEngine;

public static partial class MainScreen
{
	private static void free_coins(GameObject main)
	{
		GameObject button = ui(main, "FreeCoins");
		button.AddComponent<UILabel>().text = "Free Coins";
		button.AddComponent<NguiOnClickBinding>().Path = "ViewModel.menus.free_coins_button_pressed";

		return;
	} // free_coins()
} // MainScreen
