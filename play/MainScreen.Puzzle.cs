// The main screen's puzzle button: it asks the menus to open the puzzle screen, which opens only once the puzzle
// carnival is unlocked.
using UnityEngine;

public static partial class MainScreen
{
	private static void puzzle_button(GameObject main)
	{
		GameObject button = ui(main, "PuzzleButton");
		button.transform.localPosition = new Vector3(-250f, -400f, 0f);
		Scene.set(button.AddComponent<BoxCollider>(), "size", new Vector3(80f, 80f, 1f));
		button.AddComponent<UISprite>().spriteName = "button_puzzles";
		button.AddComponent<NguiOnClickBinding>().Path = "ViewModel.menus.try_to_open_puzzle_screen";

		return;
	} // puzzle_button()
} // MainScreen
