using System;
using UnityEngine;
using Xunit;

public class DebugMenuTests
{
	// Opens the debug menu's list and clicks its entry, as a player's taps would.
	internal static string Choose(GameSession game, string entry)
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
	public void WithoutADebugBuildTheMenuStaysHidden()
	{
		using (GameSession game = new GameSession())
		{
			Assert.DoesNotContain("DebugMenu", game.Run("show"));
		}
	}
}
