using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Xunit;

public class RegenTests
{
	// The coin counts that the main screen showed, in order.
	private static int[] Coins(string output)
	{
		return Regex.Matches(output, @"UI Root/Main/Coins: (\d+)").Select(m => int.Parse(m.Groups[1].Value)).ToArray();
	}

	// Sets the player's coins and the time of the last save, seconds_ago before now, in the data folder's prefs.
	private static void SetPrefs(string data_dir, int? coins, double seconds_ago)
	{
		string path = Path.Combine(data_dir, "playerprefs.json");
		JsonObject prefs = File.Exists(path) ? JsonNode.Parse(File.ReadAllText(path)).AsObject() : new JsonObject();
		if (coins.HasValue) { prefs["Player.ItemHandler.coin_income"] = coins.Value * 100; }
		prefs["Progression.LastSaveTime"] = DateTime.UtcNow.AddSeconds(-seconds_ago).ToString("o");
		Directory.CreateDirectory(data_dir);
		File.WriteAllText(path, prefs.ToJsonString());
	}

	[Fact]
	public void CoinsRegenerateBelowTheLimitAndForTheTimeAway()
	{
		string data_dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

		// Below the limit: a coin when the interval has run.
		SetPrefs(data_dir, 10, 0);
		int[] below = Coins(GameSession.RunProgram(data_dir, "show", "wait 31", "show", "quit"));
		Assert.Equal(new[] { 10, 11 }, below);

		// A start an hour later: the coins owed for the time away (one each 270 s offline), given once.
		SetPrefs(data_dir, null, 3600);
		int after_away = Coins(GameSession.RunProgram(data_dir, "show", "quit"))[0];
		Assert.Equal(11 + 3600 / 270, after_away);

		// At the limit: no coin however long the game runs.
		SetPrefs(data_dir, 40, 0);
		Assert.Equal(new[] { 40, 40 }, Coins(GameSession.RunProgram(data_dir, "show", "wait 61", "show", "quit")));
	}

	// A coin regenerated adds one coin to the player's coins, and no more.
	[Fact]
	public void ARegeneratedCoinAddsOneCoin()
	{
		using (GameSession game = new GameSession())
		{
			game.Run("tap 320 700", "wait 1");
			int before = ItemHandler.CoinIncome;
			game.Run("wait 30");
			Assert.Equal(before + ItemStorage.coins_to_cents(1), ItemHandler.CoinIncome);
		}
	}
}
