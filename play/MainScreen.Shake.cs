// The main screen's shake meter, bound to the shake points the shake system holds, and the shake button that
// spends them on a shake of the board.
using UnityEngine;

public static partial class MainScreen
{
	private static void shake(GameObject main)
	{
		label(main, "ShakeMeter", "ViewModel.m_shake_system.CurrentShakePoints");
		// The button sits in the screen's bottom left corner, away from the drop zones' taps.
		GameObject button = ui(main, "ShakeButton");
		button.transform.localPosition = new Vector3(-0.55f, -0.85f, 0f);
		Scene.set(button.AddComponent<BoxCollider>(), "size", new Vector3(0.2f, 0.2f, 1f));
		button.AddComponent<UISprite>().spriteName = "shake_button";
		button.AddComponent<NguiOnClickBinding>().Path = "ViewModel.m_shake_system.shake_points_button_pressed_receiver";

		return;
	} // shake()
} // MainScreen
