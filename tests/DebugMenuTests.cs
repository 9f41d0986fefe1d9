using System;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class DebugMenuTests
{
	// Opens the debug menu's list and clicks its entry, as a player's taps would.
	private static string Choose(GameSession game, string entry)
	{
		game.Run("click Game/DebugMenu");
		GameObject item = GameObject.Find("Game/DebugMenu/Drop-down List/" + entry);
		Assert.NotNull(item);
		return game.Run("click #" + item.GetInstanceID(), "wait 1");
	}

	[Fact]
	public void ADebugMenuSelectionAddsCoins()
	{
		Environment.SetEnvironmentVariable("GAME_DEBUG", "1");
		try
		{
			using (GameSession game = new GameSession())
			{
				Assert.Contains("UI Root/Main/Coins: 40\n", game.Run("show"));
				Choose(game, "Resources");
				string output = Choose(game, "Add 10 Coins") + Choose(game, "Add 1 Dozer Dollar") + game.Run("show");
				Assert.DoesNotContain("exception", output);
				Assert.Contains("UI Root/Main/Coins: 50\n", output);
				Assert.Contains("UI Root/Main/DozerDollars: 6\n", output);

				// The level rises by 1, then by 10
				Assert.Contains("UI Root/Main/Level: 1\n", Choose(game, "Level +1") + game.Run("show"));
				output = Choose(game, "Level +10") + game.Run("show");
				Assert.Contains("UI Root/Main/Level: 11\n", output);
				Assert.DoesNotContain("exception", output);

				// Back to the main menu, and the list closes after a choice
				Choose(game, "[BACK]");
				Assert.NotNull(GameObject.Find("Game/DebugMenu"));
				game.Run("click Game/DebugMenu");
				Assert.NotNull(GameObject.Find("Game/DebugMenu/Drop-down List/Effects"));
			}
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
				Assert.InRange(on_board, 3, 12);
				int coins = GameSession.Shown(game.Run("wait 2", "show"), "UI Root/Main/Coins");

				string output = Choose(game, "Collect Field") + game.Run("wait 2", "show");
				Assert.Empty(Object.FindObjectsOfType<Coin>());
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
	public void WithoutADebugBuildTheMenuStaysHidden()
	{
		using (GameSession game = new GameSession())
		{
			Assert.DoesNotContain("DebugMenu", game.Run("show"));
		}
	}
}
