// The puzzles: the puzzle manager's boards and their pieces, the puzzle piece prefab that spawns on the board,
// the main board's lock (the carnival's) that a level opens, the board a full main board (or dozer dollars) unlocks, the pay dialogs
// and the puzzle screen with each board's UI (and the second board's lock shown on its button), and its locked indicator.
using UnityEngine;

public static partial class Scene
{
	// The pieces of a board: as many as the puzzle spaces of the puzzle save data.
	private const int PUZZLE_PIECES_PER_BOARD = 9;
	// The level that opens the puzzle carnival.
	private const int PUZZLE_CARNIVAL_LEVEL = 2;
	// The dozer dollars that unlock the second board (a piece of an open board costs its timer's override cost).
	private const int PUZZLE_BOARD_DOZER_DOLLAR_COST = 10;

	private static void puzzle(GameObject machine, GameObject game)
	{
		PuzzleManager manager = game.GetComponentInChildren<PuzzleManager>();

		// A piece reaching the tray is collected as a prize is: the systems the prize branch speaks to (the tray's
		// own part of the scene may hold them already).
		if (Object.FindObjectOfType<TutorialManager>() == null) { system<TutorialManager>(game); }
		if (Object.FindObjectOfType<PrizeAttackManager>() == null) { system<PrizeAttackManager>(game); }

		// The feature unlock controller the game state holds, as the engine's loader makes a serialized plain object.
		set(game.GetComponentInChildren<GameState>(), "m_feature_unlock_controller", new FeatureUnlockController());

		// The main board, whose pieces spawn by the coins dropped; its lock is the carnival's, opened at a level.
		PuzzleBoard main_board = puzzle_board(manager.gameObject, "CoinDozer", "Main");
		main_board.gameObject.AddComponent<PuzzleBoardSpawnCounter>();
		set(main_board.gameObject.AddComponent<FeatureLock>(), "m_save_key_id", GameSaveKeys.Ids.CoinDozerPuzzleBoardFeatureLock);
		set(main_board.gameObject.AddComponent<FeaturePrerequisiteXpLevel>(), "m_xp_level", PUZZLE_CARNIVAL_LEVEL, "m_progression", game.GetComponentInChildren<Progression>());

		// The second board: locked until the main board is full or dozer dollars open it; its pieces spawn by a timer.
		PuzzleBoard second_board = puzzle_board(manager.gameObject, "HorseFrenzy", "Horse Frenzy");
		set(second_board.gameObject.AddComponent<FeatureLock>(), "m_save_key_id", GameSaveKeys.Ids.HorseFrenzyPuzzleBoardFeatureLock, "m_legacy_save_key_id_to_migrate", GameSaveKeys.Ids.LegacyHorseFrenzyPuzzleBoardFeatureLock);
		FeatureUnlockWithDozerDollars unlock = set(second_board.gameObject.AddComponent<FeatureUnlockWithDozerDollars>(),
			"m_dozer_dollar_cost", PUZZLE_BOARD_DOZER_DOLLAR_COST,
			"m_unlock_message", "Horse Frenzy unlocked!",
			"m_is_locked_header_text", "Horse Frenzy is locked",
			"m_is_locked_main_text", "Fill the main puzzle or pay dozer dollars to unlock it.");
		set(second_board.gameObject.AddComponent<PuzzleBoardSpawnTimer>(), "m_save_key_id", GameSaveKeys.Ids.HorseFrenzyPuzzleBoardTimer, "m_legacy_save_key_id", GameSaveKeys.Ids.LegacyHorseFrenzyPuzzleBoardTimer);

		// The puzzle piece that spawns on the board, in front of the pusher.
		GameObject piece = new GameObject("PuzzlePiece_Collectable_PREFAB");
		piece.tag = "Item";
		piece.AddComponent<Rigidbody>();
		set(piece.AddComponent<BoxCollider>(), "size", new Vector3(0.4f, 0.05f, 0.4f));
		set(piece.AddComponent<ItemCollectablePuzzle>(), "m_system_id", "Puzzle", "m_plane", child(piece, "plane", Vector3.zero), "m_glow", child(piece, "glow", Vector3.zero));
		piece.AddComponent<ItemSaveable>();
		GameObject piece_prefab = Runtime.make_prefab(piece);
		Resources.register("PuzzlePiece_Collectable_PREFAB", piece_prefab);

		set(manager,
			"m_puzzle_boards", new PuzzleBoard[] { main_board, second_board },
			"m_main_board_identifier", main_board.Identifier,
			"m_puzzle_item_prefab", piece_prefab,
			"m_item_spawn_transform", child(machine, "PuzzleSpawn", new Vector3(0f, 0.1f, 1.3f)).transform,
			"m_feature_to_unlock_with_dozer_dollars", unlock);

		// The pay dialogs: spawn a piece, unlock a board, and the dialog for a player short of dozer dollars.
		GameObject short_dialog = Runtime.make_prefab(puzzle_dialog("DialogInsufficientDozerDollars", "Not enough dozer dollars!"));
		GameObject spawn_dialog = puzzle_dialog("DialogPayToSpawnPuzzlePiece", "Spawn a piece for dozer dollars?");
		set(pay_button(spawn_dialog).AddComponent<OnClickPayToSpawnPuzzlePiece>(), "m_insufficient_dozer_dollars_dialog_prefab", short_dialog);
		Resources.register(spawn_dialog.name, Runtime.make_prefab(spawn_dialog));
		GameObject unlock_dialog = puzzle_dialog("DialogPayToUnlockPuzzle", "Unlock this board for dozer dollars?");
		set(pay_button(unlock_dialog).AddComponent<OnClickPayToUnlockPuzzle>(), "m_insufficient_dozer_dollars_dialog_prefab", short_dialog);
		Resources.register(unlock_dialog.name, Runtime.make_prefab(unlock_dialog));

		// The puzzle screen: the puzzle manager's UI, and the UI of each board, shown while its board is: the number
		// collected of each piece and the board's buttons.
		GameObject screen = MainScreen.screen_panel(GameObject.Find("UI Root"), "Puzzle", ScreenType.Puzzle, "Puzzles");
		game.GetComponentInChildren<PuzzleManagerUI>().transform.SetParent(screen.transform, false);
		MainScreen.button(screen, "Back", "Back", "ViewModel.menus.close_all_and_return_to_main_screen");
		foreach (PuzzleBoard board in manager.Boards)
		{
			GameObject board_ui = MainScreen.ui(screen, board.Identifier);
			board_ui.AddComponent<UILabel>().text = board.BoardName;
			PuzzleBoardUI puzzle_ui = set(board_ui.AddComponent<PuzzleBoardUI>(), "m_board_name", board.Identifier, "m_dialog_unlocked_puzzle_spawn_with_dozer_dollars", spawn_dialog, "m_dialog_locked_puzzle_unlocked_by_dozer_dollars", unlock_dialog,
				"m_sub_board_identifiers", new string[0], "m_sub_board_resource_ids", new ResourceManager.ResourceId[0]);
			set(board, "m_puzzle_ui", puzzle_ui);
			for (int i = 0; i < board.Pieces.Length; ++i)
			{
				GameObject piece_count = MainScreen.ui(board_ui, "Piece" + (i + 1));
				piece_count.AddComponent<UILabel>();
				set(piece_count.AddComponent<smart_value_to_display_specific_value>(), "m_named_value", "num_collected_pieces_" + i);
			}
		}

		// The main board's button to the second board: it opens the board when unlocked, else its pay to unlock
		// dialog (the resource the board UI loads for it). The second board's buttons: a piece for dozer dollars, and
		// back to the main board.
		set(main_board.PuzzleUI, "m_sub_board_identifiers", new string[] { second_board.Identifier }, "m_sub_board_resource_ids", new ResourceManager.ResourceId[] { ResourceManager.ResourceId.UIPuzzleHorseFrenzy });
		Resources.register(ResourceManager.ResourceId.UIPuzzleHorseFrenzy.ToString(), unlock_dialog);
		GameObject sub_board_button = puzzle_button(main_board.PuzzleUI.gameObject, "HorseFrenzyButton", second_board.BoardName, "sub_puzzle_clicked", new Vector3(0.3f, -0.7f, 0f));
		GameObject sub_board_lock = MainScreen.ui(sub_board_button, "Locked");
		sub_board_lock.AddComponent<UILabel>().text = "Locked";
		set(sub_board_lock.AddComponent<ValueVisibilityBinding>(), "m_named_value", "puzzle_locked_0");
		GameObject second_board_ui = second_board.PuzzleUI.gameObject;
		puzzle_button(second_board_ui, "SpawnPiece", "Spawn a piece", "spawn_piece_clicked", new Vector3(0.3f, -0.7f, 0f));
		puzzle_button(second_board_ui, "Close", "Close", "close_clicked", new Vector3(-0.3f, -0.7f, 0f));

		// The indicator over the puzzle button while the carnival is locked (it shows nothing of its own).
		child(game, "LockedUnlockableIndicator", Vector3.zero).AddComponent<LockedUnlockableIndicator>();
		GameObject locked_dialog = child(game.GetComponentInChildren<Menus>().gameObject, "puzzle_screen_locked_dialog", Vector3.zero);
		locked_dialog.layer = MainScreen.NGUI_LAYER;
		locked_dialog.AddComponent<UILabel>().text = "Puzzles open at level " + PUZZLE_CARNIVAL_LEVEL;
		locked_dialog.SetActive(false);
		set(game.GetComponentInChildren<Menus>(), "m_puzzle_screen_locked_dialog", locked_dialog);
	} // puzzle()

	// A board and its pieces, each piece knowing its board.
	private static PuzzleBoard puzzle_board(GameObject manager, string identifier, string display_name)
	{
		GameObject go = child(manager, identifier, Vector3.zero);
		PuzzlePiece[] pieces = new PuzzlePiece[PUZZLE_PIECES_PER_BOARD];
		for (int i = 0; i < pieces.Length; ++i)
		{
			pieces[i] = set(child(go, "Piece" + (i + 1), Vector3.zero).AddComponent<PuzzlePiece>(), "identifier", identifier + "_" + (i + 1), "saved_id", i + 1, "m_board_identifier", identifier);
		}
		return set(go.AddComponent<PuzzleBoard>(), "m_identifier", identifier, "m_display_name", display_name, "m_metrics_id", identifier, "m_puzzle_pieces", pieces);
	} // puzzle_board()

	// A dialog, to be made a prefab: its panel and its message.
	private static GameObject puzzle_dialog(string name, string text)
	{
		GameObject dialog = new GameObject(name);
		dialog.layer = MainScreen.NGUI_LAYER;
		dialog.AddComponent<UIPanel>();
		set(dialog.AddComponent<DialogBase>(), "m_name", name, "m_additional_prefabs", new GameObject[0], "m_additional_prefab_resource_ids", new ResourceManager.ResourceId[0]);
		GameObject message = child(dialog, "Message", Vector3.zero);
		message.layer = MainScreen.NGUI_LAYER;
		message.AddComponent<UILabel>().text = text;
		return dialog;
	} // puzzle_dialog()

	// A button of a board's UI, which calls the board UI's callback.
	private static GameObject puzzle_button(GameObject board_ui, string name, string text, string callback, Vector3 position)
	{
		GameObject button = MainScreen.ui(board_ui, name);
		button.transform.localPosition = position;
		set(button.AddComponent<BoxCollider>(), "size", new Vector3(0.3f, 0.1f, 1f));
		button.AddComponent<UILabel>().text = text;
		set(button.AddComponent<OnClickUseCallbackRegistry>(), "m_callback_name", callback, "m_callback_parameter", 0, "m_callback_object", board_ui);
		return button;
	} // puzzle_button()

	// The dialog's pay button.
	private static GameObject pay_button(GameObject dialog)
	{
		GameObject button = child(dialog, "Pay", Vector3.zero);
		button.layer = MainScreen.NGUI_LAYER;
		set(button.AddComponent<BoxCollider>(), "size", new Vector3(100f, 40f, 1f));
		button.AddComponent<UILabel>().text = "Pay";
		return button;
	} // pay_button()
} // Scene
