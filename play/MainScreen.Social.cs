// The social controls of the main screen: Facebook log-in, the invite, and Game Center.
using UnityEngine;

public static partial class MainScreen
{
	private static void social(GameObject main)
	{
		button(main, "Facebook", "Facebook", "ViewModel.gcFacebook.login");
		button(main, "Invite", "Invite", "ViewModel.gcFacebook.send_invite");
		button(main, "GameCenter", "GameCenter", "ViewModel.gameCenterScript.toggle_game_center_enabled_state");

		return;
	} // social()
} // MainScreen
