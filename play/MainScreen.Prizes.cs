// The main screen's prizes button, which opens the prizes screen through Menus.
using UnityEngine;

public static partial class MainScreen
{
	private static void prizes(GameObject main)
	{
		ui(main, "PrizesButton").AddComponent<NguiOnClickBinding>().Path = "ViewModel.menus.prizes_button_pressed";

		return;
	} // prizes()
} // MainScreen
