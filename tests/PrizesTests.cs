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
	public void TrinketInTheTrayCountsInItsCollectionAndTwoCollectionsAreChosenAndSoldFrom()
	{
		// A heart kept from an earlier game.
		string data_dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(data_dir);
		File.WriteAllText(Path.Combine(data_dir, "playerprefs.json"), "{\"Hearts_count_3\": 1}");

		using (GameSession game = new GameSession(data_dir))
		{
			string before = game.Run("show");
			string collected = game.Run("enter Gems4_Collectable_PREFAB Pan_Player", "click PrizesButton", "show");
			Assert.Equal(1, Last(collected, "Gems/Count4"));
			Assert.Equal(1, Last(collected, "Hearts/Count4"));
			Assert.Contains("CollectionsManagerDialog/SellButton: Sell", collected);
			Assert.Contains("CollectionsManagerDialog/Upgrade/UpgradeButton: Upgrade", collected);

			string sold = game.Run("click " + DialogPath + "Hearts/Name", "click SellButton", "show", "click " + DialogPath + "Gems/Name", "click SellButton", "show");
			Assert.Equal(0, Last(sold, "Gems/Count4"));
			Assert.Equal(0, Last(sold, "Hearts/Count4"));
			Assert.Equal(Last(before, "UI Root/Main/Coins") + 10, Last(sold, "UI Root/Main/Coins"));
			Assert.DoesNotContain("Assertion failed", game.Output);
		}
	}

	private const string DialogPath = "Game/DialogManager/CollectionsManagerDialog/";

	// A trinket sold from two down to one, the tier, keeps the collection's bonus: one is still held.
	[Fact]
	public void SellingDownToTheTierKeepsTheCollectionBonus()
	{
		// A gem kept from an earlier game, with the bonus it gave.
		string data_dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(data_dir);
		File.WriteAllText(Path.Combine(data_dir, "playerprefs.json"), "{\"Gems_count_3\": 1, \"BonusSystem.Level.Coin_Trail_2\": 1}");

		Environment.SetEnvironmentVariable("GAME_DEBUG", "1");
		try
		{
			string sold = GameSession.RunProgram(data_dir, "enter Gems4_Collectable_PREFAB Pan_Player", "click PrizesButton", "click " + DialogPath + "Gems/Name",
				"click SellButton", "show", "click Game/DebugMenu", "click Game/DebugMenu/Drop-down List/System", "click Game/DebugMenu",
				"click Game/DebugMenu/Drop-down List/Log Bonus System", "quit");
			Assert.Equal(1, Last(sold, "Gems/Count4"));
			Assert.Contains("Bonus system level of Coin_Trail_2: 1\n", sold);
		}
		finally
		{
			Environment.SetEnvironmentVariable("GAME_DEBUG", null);
		}
	}

	[Fact]
	public void UpgradingWithTooFewDozerDollarsGoesToTheShopAndARewardBuysIt()
	{
		using (GameSession game = new GameSession())
		{
			string output = game.Run("click PrizesButton", "click UpgradeButton", "show");
			Assert.Contains("Game/DialogManager/InsufficientDozerDollarsDialog(Clone)/Message", output);
			Assert.Equal(DozerDollarsAtStart, Last(output, "UI Root/Main/DozerDollars"));
			Assert.Equal(1, Last(output, "Gems/Tier"));

			// Its button leads to the dozer dollar shop, and the dialog closes.
			string shop = game.Run("click BuyDozerDollars", "wait 1", "show");
			Assert.Contains("UI Root/DozerDollarShopScreen/Tier1", shop);
			Assert.DoesNotContain("InsufficientDozerDollarsDialog", shop);

			// A reward of dozer dollars: the balance rises on screen, and now the upgrade is bought.
			DozerDollarManager.instance.add_dozer_dollars(10, DozerDollarManager.EarnType.PuzzleBoardReward, "test");
			Assert.Equal(DozerDollarsAtStart + 10, Last(game.Run("show"), "UI Root/Main/DozerDollars"));
			string upgraded = game.Run("wait 2", "click PrizesButton", "click UpgradeButton", "show");
			Assert.Equal(DozerDollarsAtStart, Last(upgraded, "UI Root/Main/DozerDollars"));
			Assert.Equal(2, Last(upgraded, "Gems/Tier"));
		}
	}

	private const int DozerDollarsAtStart = 5;

	// Upgrades go on to the top tier, 10, and no further.
	[Fact]
	public void UpgradingToTheTopTierSpendsDozerDollarsAndTheCountsTierAndBalanceAreSaved()
	{
		string data_dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		GameSession.RunProgram(data_dir, "enter Gems4_Collectable_PREFAB Pan_Player", "quit");

		// Dozer dollars earned while away: the balance the saved game holds.
		string path = Path.Combine(data_dir, "playerprefs.json");
		JsonObject prefs = JsonNode.Parse(File.ReadAllText(path)).AsObject();
		prefs["PlayerSettings.shared_dozer_dollars"] = 100;
		File.WriteAllText(path, prefs.ToJsonString());

		string[] upgrades = Enumerable.Repeat("click UpgradeButton", 10).ToArray();
		string upgraded = GameSession.RunProgram(data_dir, new[] { "show", "click PrizesButton" }.Concat(upgrades).Concat(new[] { "show", "quit" }).ToArray());
		Assert.Equal(100, Regex.Matches(upgraded, @"UI Root/Main/DozerDollars: (\d+)").Select(m => int.Parse(m.Groups[1].Value)).First());
		Assert.Equal(10, Last(upgraded, "UI Root/Main/DozerDollars"));
		Assert.Equal(10, Last(upgraded, "Gems/Tier"));

		// The trinket collected on the first start is not back on the board.
		string restarted = GameSession.RunProgram(data_dir, "objects Trinket", "click PrizesButton", "show", "quit");
		Assert.DoesNotContain("Gems4_Collectable_PREFAB", restarted);
		Assert.Equal(10, Last(restarted, "UI Root/Main/DozerDollars"));
		Assert.Equal(10, Last(restarted, "Gems/Tier"));
		Assert.Equal(1, Last(restarted, "Gems/Count4"));
		Assert.Equal(0, Last(restarted, "Dice/Count4"));
		Assert.DoesNotContain("exception", upgraded + restarted);
	}
}
