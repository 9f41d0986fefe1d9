/*
 * Clicks through the debug menu's drop-down entries and checks what each choice does to the shown
 * coins, dozer dollars, level, XP, the board's coins, the FPS line, the bonus log and the coin
 * counter's scale. Tests that need the menu set GAME_DEBUG to "1" and clear it in finally, because
 * GameSession runs the game in this process and the variable would still be set for later tests.
 * Level changes run as a start of their own in a new folder, and the child process gets GAME_DEBUG
 * through the environment it inherits. The last test checks that without the variable nothing of
 * the menu shows.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class DebugMenuTests
{
	// Opens the debug menu's list and clicks its entry, as a player's taps would.
	internal static string Choose(GameSession game, string entry, string wait = "wait 1")
	{
		// The list must be opened first, or the entry isn't there to be found.
		game.Run("click Game/DebugMenu");
		GameObject item = GameObject.Find("Game/DebugMenu/Drop-down List/" + entry);
		// A missing entry fails here, not as a click that does nothing.
		Assert.NotNull(item);
		return game.Run("click #" + item.GetInstanceID(), wait);
	}

	[Fact]
	public void ADebugMenuSelectionAddsCoinsAndLevels()
	{
		Environment.SetEnvironmentVariable("GAME_DEBUG", "1");
		try
		{
			using (GameSession game = new GameSession())
			{
				// A first start shows 40 coins; after Add 10 Coins it reads 50, and 5 dozer
				// dollars plus 1 read 6. The "\n" stops 40 from matching 400.
				Assert.Contains("UI Root/Main/Coins: 40\n", game.Run("show"));
				Choose(game, "Resources");
				string output = Choose(game, "Add 10 Coins") + Choose(game, "Add 1 Dozer Dollar") + game.Run("show");
				Assert.DoesNotContain("exception", output);
				Assert.Contains("UI Root/Main/Coins: 50\n", output);
				Assert.Contains("UI Root/Main/DozerDollars: 6\n", output);

				// Back to the main menu, and the list closes after a choice
				Choose(game, "[BACK]");
				// After [BACK] the list is closed; opened again, it shows the main entries such as
				// Effects.
				Assert.Null(GameObject.Find("Game/DebugMenu/Drop-down List"));
				game.Run("click Game/DebugMenu");
				Assert.NotNull(GameObject.Find("Game/DebugMenu/Drop-down List/Effects"));
			}

			// The level rises by 1, then by 10 (in a start of its own: the level ups' bonuses stay out of the other tests)
			string data_dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
			// The folder is made before the start, unlike in the GameSession constructor.
			Directory.CreateDirectory(data_dir);
			string levels = GameSession.RunProgram(data_dir, "click Game/DebugMenu", "click Game/DebugMenu/Drop-down List/Resources",
				"click Game/DebugMenu", "click Game/DebugMenu/Drop-down List/Level +1", "show",
				"click Game/DebugMenu", "click Game/DebugMenu/Drop-down List/Level +10", "show", "quit");
			// The two shows print level 1, then 1 + 10 = 11.
			Assert.Equal(new[] { 1, 11 }, Regex.Matches(levels, @"UI Root/Main/Level: (\d+)").Select(m => int.Parse(m.Groups[1].Value)));
			Assert.DoesNotContain("exception", levels);
		}
		finally
		{
			Environment.SetEnvironmentVariable("GAME_DEBUG", null);
		}
	}

	// XP enough for two levels at once raises both, and the XP still counts afterwards (in a start of its own, as above)
	[Fact]
	public void XpThatReachesTwoLevelsAtOnceRaisesBoth()
	{
		Environment.SetEnvironmentVariable("GAME_DEBUG", "1");
		try
		{
			string data_dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(data_dir);
			string[] add_xp = { "click Game/DebugMenu", "click Game/DebugMenu/Drop-down List/Add 100 XP" };
			// Three Add 100 XP choices from level 1 show level 4, and Level +1 then shows 5.
			string levels = GameSession.RunProgram(data_dir, new[] { "click Game/DebugMenu", "click Game/DebugMenu/Drop-down List/Resources" }
				.Concat(add_xp).Concat(add_xp).Concat(add_xp).Concat(new[] { "show",
				"click Game/DebugMenu", "click Game/DebugMenu/Drop-down List/Level +1", "show", "quit" }).ToArray());
			Assert.Equal(new[] { 4, 5 }, Regex.Matches(levels, @"UI Root/Main/Level: (\d+)").Select(m => int.Parse(m.Groups[1].Value)));
			Assert.DoesNotContain("exception", levels);
		}
		finally
		{
			Environment.SetEnvironmentVariable("GAME_DEBUG", null);
		}
	}

	[Fact]
	public void AutoCoinDropPutsCoinsOnTheBoardAndCollectFieldCollectsThem()
	{
		Environment.SetEnvironmentVariable("GAME_DEBUG", "1");
		try
		{
			using (GameSession game = new GameSession())
			{
				Choose(game, "Effects");
				Choose(game, "Toggle Auto Coin Drop");
				game.Run("wait 4");
				Choose(game, "Toggle Auto Coin Drop");
				int on_board = Object.FindObjectsOfType<Coin>().Length;
				// Four seconds of automatic drops are checked as a range of coins, not an exact
				// count.
				Assert.InRange(on_board, 3, 12);
				// The balance is read once the drops are off and 2 more seconds have passed.
				int coins = GameSession.Shown(game.Run("wait 2", "show"), "UI Root/Main/Coins");

				string output = Choose(game, "Collect Field") + game.Run("wait 2", "show");
				Assert.Empty(Object.FindObjectsOfType<Coin>());
				// Collect Field pays one coin for each coin on the board: with 30 shown and 5 on
				// the board, 35 is expected.
				Assert.Equal(coins + on_board, GameSession.Shown(output, "UI Root/Main/Coins"));
				Assert.DoesNotContain("exception", output);
			}
		}
		finally
		{
			Environment.SetEnvironmentVariable("GAME_DEBUG", null);
		}
	}

	[Fact]
	public void TheFpsLineTheCoinCounterPulseAndTheBonusLogShow()
	{
		Environment.SetEnvironmentVariable("GAME_DEBUG", "1");
		try
		{
			using (GameSession game = new GameSession())
			{
				Assert.DoesNotContain("FPSCounter", game.Run("show"));
				Choose(game, "Settings");
				// The "\n" makes 60 the whole value shown.
				Assert.Contains("UI Root/Main/FPSCounter: 60\n", Choose(game, "Toggle FPS Counter") + game.Run("show"));

				Choose(game, "[BACK]");
				Choose(game, "System");
				// On a new game nothing has been collected, so both counts log 0.
				Assert.Contains("Bonus system version 1: coins collected 0, prize coins collected 0", Choose(game, "Log Bonus System"));

				Choose(game, "[BACK]");
				Choose(game, "Effects");
				Transform counter = GameObject.Find("UI Root/Main/Coins").transform;
				Choose(game, "Pulse Coin Counter", "wait 0.25");
				// A quarter second into the pulse the counter is scaled above 1.1, and half a
				// second later it is back to exactly 1.
				Assert.True(counter.localScale.x > 1.1f);
				game.Run("wait 0.5");
				Assert.Equal(1f, counter.localScale.x);
			}
		}
		finally
		{
			Environment.SetEnvironmentVariable("GAME_DEBUG", null);
		}
	}

	[Fact]
	public void WithoutADebugBuildTheMenuStaysHidden()
	{
		using (GameSession game = new GameSession())
		{
			// GAME_DEBUG is not set here, so no line of the output names the menu.
			Assert.DoesNotContain("DebugMenu", game.Run("show"));
		}
	}
}
