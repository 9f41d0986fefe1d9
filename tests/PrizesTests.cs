using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

public class PrizesTests
{
	// The last value the screen showed for the label at path.
	private static int Last(string output, string path)
	{
		return GameSession.Shown(output, path);
	}

	[Fact]
	public void TrinketInTheTrayCountsInItsCollectionAndSellsForCoins()
	{
		using (GameSession game = new GameSession())
		{
			string before = game.Run("show");
			string collected = game.Run("enter Gems4_Collectable_PREFAB Pan_Player", "click PrizesButton", "show");
			Assert.Equal(1, Last(collected, "Gems/Count4"));
			Assert.Equal(0, Last(collected, "Hearts/Count4"));

			string sold = game.Run("click SellButton", "show");
			Assert.Equal(0, Last(sold, "Gems/Count4"));
			Assert.Equal(Last(before, "UI Root/Main/Coins") + 5, Last(sold, "UI Root/Main/Coins"));
		}
	}

	[Fact]
	public void UpgradingWithTooFewDozerDollarsGoesToTheShopAndARewardBuysIt()
	{
		using (GameSession game = new GameSession())
		{
			string output = game.Run("click PrizesButton", "click UpgradeButton", "show", "click BuyDozerDollars");
			Assert.Contains("InsufficientDozerDollarsDialog(Clone)/Message", output);
			Assert.Equal(DozerDollarsAtStart, Last(output, "UI Root/Main/DozerDollars"));
			Assert.Equal(1, Last(output, "Gems/Tier"));
			Assert.NotNull(UnityEngine.Object.FindObjectOfType<DialogBoxShop>());

			// A reward of dozer dollars: the balance rises on screen, and now the upgrade is bought.
			DozerDollarManager.instance.add_dozer_dollars(10, DozerDollarManager.EarnType.PuzzleBoardReward, "test");
			Assert.Equal(DozerDollarsAtStart + 10, Last(game.Run("show"), "UI Root/Main/DozerDollars"));
			string upgraded = game.Run("wait 2", "click PrizesButton", "click UpgradeButton", "show");
			Assert.Equal(DozerDollarsAtStart, Last(upgraded, "UI Root/Main/DozerDollars"));
			Assert.Equal(2, Last(upgraded, "Gems/Tier"));
		}
	}

	private const int DozerDollarsAtStart = 5;

	[Fact]
	public void UpgradingSpendsDozerDollarsAndTheCountsTierAndBalanceAreSaved()
	{
		string data_dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		GameSession.RunProgram(data_dir, "enter Gems4_Collectable_PREFAB Pan_Player", "quit");

		// Dozer dollars earned while away: the balance the saved game holds.
		string path = Path.Combine(data_dir, "playerprefs.json");
		JsonObject prefs = JsonNode.Parse(File.ReadAllText(path)).AsObject();
		prefs["PlayerSettings.shared_dozer_dollars"] = 15;
		File.WriteAllText(path, prefs.ToJsonString());

		string upgraded = GameSession.RunProgram(data_dir, "show", "click PrizesButton", "click UpgradeButton", "show", "quit");
		Assert.Equal(15, Regex.Matches(upgraded, @"UI Root/Main/DozerDollars: (\d+)").Select(m => int.Parse(m.Groups[1].Value)).First());
		Assert.Equal(5, Last(upgraded, "UI Root/Main/DozerDollars"));
		Assert.Equal(2, Last(upgraded, "Gems/Tier"));

		// The trinket collected on the first start is not back on the board.
		string restarted = GameSession.RunProgram(data_dir, "objects Trinket", "click PrizesButton", "show", "quit");
		Assert.DoesNotContain("Gems4_Collectable_PREFAB", restarted);
		Assert.Equal(5, Last(restarted, "UI Root/Main/DozerDollars"));
		Assert.Equal(2, Last(restarted, "Gems/Tier"));
		Assert.Equal(1, Last(restarted, "Gems/Count4"));
		Assert.Equal(0, Last(restarted, "Dice/Count4"));
		Assert.DoesNotContain("exception", upgraded + restarted);
	}
}
