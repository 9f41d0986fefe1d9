// The social controls of the main screen: Facebook log-in, the invite, and Game Center.
using UnityEngine;

public static partial class MainScreen
{
	private static void social(GameObject main)
	{
		button(main, "Facebook", "ViewModel.gcFacebook.login");
		button(main, "Invite", "ViewModel.gcFacebook.send_invite");
		button(main, "GameCenter", "ViewModel.gameCenterScript.toggle_game_center_enabled_state");

		return;
	} // social()

	// A button that runs the command at path when clicked.
	private static void button(GameObject parent, string name, string path)
	{
		GameObject go = ui(parent, name);
		go.AddComponent<UILabel>().text = name;
		go.AddComponent<NguiOnClickBinding>().Path = path;

		return;
	} // button()
} // MainScreen
