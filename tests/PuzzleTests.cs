using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class PuzzleTests
{
	private const string DROP_ZONE_TAP = "tap 320 700";
	private const string PIECE = "PuzzlePiece_Collectable_PREFAB(Clone)";
	// The puzzle screen's button of a board (the main board's to the second board, the second board's to a piece).
	private const string BOARD_BUTTON_TAP = "tap 464 144";

	// A first start of a player whom the puzzle A/B test placed in its case with the puzzles.
	private static GameSession start_with_puzzles(bool carnival_unlocked = false)
	{
		return new GameSession(data_dir_with_puzzles(carnival_unlocked));
	}

	private static string data_dir_with_puzzles(bool carnival_unlocked = false, int drops_to_next_piece = 0)
	{
		string data_dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", data_dir);
		Runtime.reset();
		PlayerPrefs.SetInt("AbTestManager::Case::" + AbTestManager.Experiment.puzzle_carnival, AbTestManager.CONTROL_CASE);
		if (carnival_unlocked)
		{
			SaveLoad.set_bool(GameSaveKeys.Ids.CoinDozerPuzzleBoardFeatureLock.ToString(), false);
		}
		if (drops_to_next_piece > 0)
		{
			SaveLoad.set_int("CoinDozer_spawn_counter", drops_to_next_piece);
		}
		PlayerPrefs.Save();
		return data_dir;
	}

	private static PuzzleBoard board(string identifier)
	{
		PuzzleBoard puzzle_board;
		Assert.True(PuzzleManager.instance.get_puzzle_board(identifier, out puzzle_board));
		return puzzle_board;
	}

	// The pieces on the playfield, as play's objects command lists them.
	private static string[] pieces(GameSession game)
	{
		return Regex.Matches(game.Run("objects Item"), @"(#\d+) .*" + Regex.Escape(PIECE)).Select(m => m.Groups[1].Value).ToArray();
	}

	[Fact]
	public void PiecesSpawnWhenTheDropsAreCountedDown()
	{
		using (GameSession game = start_with_puzzles())
		{
			Object.FindObjectOfType<ItemHandler>().add_coin_to_player(100);
			SaveLoad.set_int("CoinDozer_spawn_counter", 3);
			Object.FindObjectOfType<PuzzleBoardSpawnCounter>().load();

			// The taps drop coins, and open no puzzle dialog.
			Assert.DoesNotContain("DialogPayToUnlockPuzzle", game.Run(DROP_ZONE_TAP, DROP_ZONE_TAP, "show"));
			Assert.Empty(pieces(game));
			game.Run(DROP_ZONE_TAP);
			Assert.Single(pieces(game));
			Assert.Equal("CoinDozer", Object.FindObjectOfType<ItemCollectablePuzzle>().GroupId);

			// The next piece waits for a new count, drawn from the puzzle's spawn rates.
			game.Run(DROP_ZONE_TAP, DROP_ZONE_TAP, DROP_ZONE_TAP);
			Assert.Single(pieces(game));
		}
	}

	[Fact]
	public void CollectedPiecesFillTheirBoardAndAFullBoardUnlocksItsFeatureWithAPopup()
	{
		using (GameSession game = start_with_puzzles())
		{
			PuzzleBoard main_board = board("CoinDozer");
			FeatureLock second_board_lock = board("HorseFrenzy").GetComponent<FeatureLock>();
			Assert.Equal(9, main_board.num_uncollected_pieces);

			PuzzleManager.instance.spawn_item();
			game.Run("enter " + pieces(game).Single() + " Machine/Pan_Player");
			Assert.Empty(pieces(game));
			Assert.Equal(8, main_board.num_uncollected_pieces);
			Assert.True(main_board.Pieces[0].IsCollected);

			for (int i = 1; i < 9; ++i)
			{
				PuzzleManager.instance.spawn_item();
				game.Run("enter " + pieces(game).Single() + " Machine/Pan_Player");
			}
			Assert.Equal(0, main_board.num_uncollected_pieces);
			Assert.Contains("Game/Menus/message_popup/label: Horse Frenzy unlocked!", game.Run("wait 0.5", "show"));
			Assert.False(second_board_lock.IsLocked);
			Assert.True(board("HorseFrenzy").IsUnlocked);
		}
	}

	[Fact]
	public void APieceLeftOnTheBoardIsBackAfterARestartAndOnceCollectedStaysOnItsBoard()
	{
		string data_dir = data_dir_with_puzzles(drops_to_next_piece: 1);
		Assert.Contains(PIECE, GameSession.RunProgram(data_dir, DROP_ZONE_TAP, "wait 1", "objects Item", "quit"));

		// Back on the board, listed once: before it is collected, not after.
		string output = GameSession.RunProgram(data_dir, "objects Item", "enter " + PIECE + " Machine/Pan_Player", "wait 1", "objects Item", "quit");
		Assert.Single(Regex.Matches(output, Regex.Escape(PIECE)));
		Assert.DoesNotContain("exception", output);

		using (GameSession game = new GameSession(data_dir))
		{
			Assert.True(board("CoinDozer").Pieces[0].IsCollected);
			Assert.Equal(8, board("CoinDozer").num_uncollected_pieces);
		}
	}

	[Fact]
	public void DozerDollarsUnlockABoardAndSpawnAPieceAndAreRefusedWhenShort()
	{
		using (GameSession game = start_with_puzzles(carnival_unlocked: true))
		{
			PuzzleBoard second_board = board("HorseFrenzy");
			Assert.Contains("UI Root/Main/DozerDollars: 5", game.Run("show"));

			// The main board's button to the locked second board: 5 dozer dollars do not pay the 10 of the unlock.
			string refused = game.Run("click PuzzleButton", "wait 0.5", BOARD_BUTTON_TAP, "wait 0.5", "click Game/DialogManager/DialogPayToUnlockPuzzle/Pay", "wait 0.5", "show");
			Assert.Contains("DialogInsufficientDozerDollars/Message: Not enough dozer dollars!", refused);
			Assert.Contains("UI Root/Main/DozerDollars: 5", refused);
			Assert.False(second_board.IsUnlocked);

			DozerDollarManager.instance.add_dozer_dollars(10, DozerDollarManager.EarnType.DebugCheat, "test");
			string unlocked = game.Run("click Game/DialogManager/DialogPayToUnlockPuzzle/Pay", "wait 0.5", "show");
			Assert.Contains("UI Root/Main/DozerDollars: 5", unlocked);
			Assert.True(second_board.IsUnlocked);
			// Paid, the dialog closes: the board is bought once.
			Assert.DoesNotContain("DialogPayToUnlockPuzzle", unlocked);

			// The open board's next piece for the 5 of its timer's override, from its button; then the player is short again.
			game.Run(BOARD_BUTTON_TAP, "wait 0.5");
			Assert.False(board("CoinDozer").gameObject.activeSelf);
			string paid = game.Run(BOARD_BUTTON_TAP, "wait 0.5", "click Game/DialogManager/DialogPayToSpawnPuzzlePiece/Pay", "wait 0.5", "show");
			Assert.Contains("UI Root/Main/DozerDollars: 0", paid);
			Assert.Single(pieces(game));
			Assert.Equal("HorseFrenzy", Object.FindObjectOfType<ItemCollectablePuzzle>().GroupId);
			Assert.DoesNotContain("DialogPayToSpawnPuzzlePiece", paid);

			string short_of_dollars = game.Run(BOARD_BUTTON_TAP, "wait 0.5", "click Game/DialogManager/DialogPayToSpawnPuzzlePiece/Pay", "wait 0.5", "show");
			Assert.Contains("UI Root/Main/DozerDollars: 0", short_of_dollars);
			Assert.Single(pieces(game));
		}
	}

	[Fact]
	public void ThePuzzleScreenOpensOnlyOnceUnlockedAndAnOpenBoardGetsPiecesByTimer()
	{
		using (GameSession game = start_with_puzzles())
		{
			Assert.Contains("Game/Menus/puzzle_screen_locked_dialog: Puzzles open at level 2", game.Run("click PuzzleButton", "wait 0.5", "show"));
			Assert.NotEqual(ScreenType.Puzzle, Menus.CurrentScreen);
		}

		// A player whose carnival a level unlocked before.
		using (GameSession game = start_with_puzzles(carnival_unlocked: true))
		{
			string screen = game.Run("click PuzzleButton", "wait 0.5", "show");
			Assert.DoesNotContain("puzzle_screen_locked_dialog", screen);
			Assert.Equal(ScreenType.Puzzle, Menus.CurrentScreen);

			// The screen lists the board's pieces, and a piece collected shows there; the second board shows locked.
			Assert.Contains("UI Root/Puzzle/CoinDozer/Piece1: 0", screen);
			Assert.Contains("UI Root/Puzzle/CoinDozer/HorseFrenzyButton/Locked: Locked", screen);
			PuzzleManager.instance.spawn_item();
			string collected = game.Run("enter " + pieces(game).Single() + " Machine/Pan_Player", "wait 0.5", "show");
			Assert.Contains("UI Root/Puzzle/CoinDozer/Piece1: 1", collected);
			Assert.Contains("UI Root/Puzzle/CoinDozer/Piece2: 0", collected);

			// The second board, unlocked and on show: its timer spawns its pieces.
			PuzzleBoard second_board = board("HorseFrenzy");
			second_board.GetComponent<FeatureUnlockWithDozerDollars>().unlock_feature();
			Assert.DoesNotContain("HorseFrenzyButton/Locked", game.Run("show"));
			PuzzleManager.instance.switch_to_board("HorseFrenzy");
			game.Run("wait 0.5");
			second_board.GetComponent<PuzzleBoardSpawnTimer>().SpawnTimer.set_remaining_time(2f);
			game.Run("wait 1");
			Assert.Empty(pieces(game));
			game.Run("wait 1.5");
			Assert.Single(pieces(game));
			Assert.Equal("HorseFrenzy", Object.FindObjectOfType<ItemCollectablePuzzle>().GroupId);
		}
	}

	[Fact]
	public void TheSpawnTimerSavedGoesOnAtTheNextStartLessTheTimeAway()
	{
		string data_dir = data_dir_with_puzzles(carnival_unlocked: true);
		SaveLoad.set_bool(GameSaveKeys.Ids.HorseFrenzyPuzzleBoardFeatureLock.ToString(), false);
		SaveLoad.set_float(GameSaveKeys.Ids.HorseFrenzyPuzzleBoardTimer.ToString(), 123f);
		PlayerPrefs.Save();
		GameSession.RunProgram(data_dir, "click PuzzleButton", "wait 0.5", BOARD_BUTTON_TAP, "wait 0.5", "quit");
		// A session that never opens the board leaves its countdown as it was saved.
		GameSession.RunProgram(data_dir, "wait 0.5", "quit");

		// Two minutes away from the save.
		Runtime.reset();
		SaveLoad.set_string(GameSaveKeys.LAST_PLAY_TIME, DateTime.UtcNow.AddMinutes(-2).ToString());
		PlayerPrefs.Save();
		using (GameSession game = new GameSession(data_dir))
		{
			game.Run("click PuzzleButton", "wait 0.5", BOARD_BUTTON_TAP, "wait 1");
			Assert.Empty(pieces(game));
			game.Run("wait 2");
			Assert.Single(pieces(game));
			game.Run("quit");
		}

		// A countdown that ran out while away spawns the next piece as the board opens.
		Runtime.reset();
		SaveLoad.set_string(GameSaveKeys.LAST_PLAY_TIME, DateTime.UtcNow.AddDays(-2).ToString());
		PlayerPrefs.Save();
		using (GameSession game = new GameSession(data_dir))
		{
			game.Run("click PuzzleButton", "wait 0.5", BOARD_BUTTON_TAP, "wait 0.5");
			Assert.Equal(2, pieces(game).Length);
		}
	}

	[Fact]
	public void ABoardCompletedOnThePuzzleScreenKeepsItsUnlockAfterQuit()
	{
		string data_dir = data_dir_with_puzzles(carnival_unlocked: true, drops_to_next_piece: 1);
		for (int i = 2; i <= 9; ++i)
		{
			PlayerPrefs.SetInt("CoinDozer.CoinDozer_" + i + ".collected", 1);
		}
		PlayerPrefs.Save();
		GameSession.RunProgram(data_dir, DROP_ZONE_TAP, "wait 1", "click PuzzleButton", "wait 0.5", "enter " + PIECE + " Machine/Pan_Player", "wait 1", "quit");

		using (GameSession game = new GameSession(data_dir))
		{
			Assert.Equal(0, board("CoinDozer").num_uncollected_pieces);
			Assert.True(board("HorseFrenzy").IsUnlocked);
		}
	}
}
