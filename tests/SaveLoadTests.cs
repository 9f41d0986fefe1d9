using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class SaveLoadTests
{
	// The coins on the board and where they lie.
	private static Vector3[] Coins()
	{
		return Object.FindObjectsOfType<Coin>().Select(coin => coin.transform.position).ToArray();
	}

	[Fact]
	public void ADroppedCoinIsBackAtItsPlaceAfterARestartAndTheCoinsCollectedOrLostAreNot()
	{
		Vector3[] dropped;
		string data_dir;
		using (GameSession game = new GameSession())
		{
			data_dir = game.DataDir;
			game.Run("tap 320 700", "tap 300 700", "tap 340 700", "wait 1");
			Coin[] coins = Object.FindObjectsOfType<Coin>();
			game.Run("enter #" + coins[0].gameObject.GetInstanceID() + " Machine/Pan_Player", "enter #" + coins[1].gameObject.GetInstanceID() + " Machine/Pan_Carnie_Left", "wait 1");
			dropped = Coins();
			Assert.DoesNotContain("exception", game.Run("quit"));
		}
		Assert.Single(dropped);

		// A start of its own loads the coin and saves it again when it quits.
		string again = GameSession.RunProgram(data_dir, "objects Coin", "pause", "resume", "quit");
		Assert.DoesNotContain("exception", again);
		Assert.Contains("GoldCoin(Clone)", again);

		using (GameSession game = new GameSession(data_dir))
		{
			Vector3[] back = Coins();
			Assert.Single(back);
			Assert.True(Vector3.Distance(dropped[0], back[0]) < 0.001f, dropped[0] + " != " + back[0]);
		}
	}

	[Fact]
	public void TheThirtySecondSaveKeepsTheItemsOnTheBoardTheShakeMeterAndTheRegenLimit()
	{
		// No quit: only the save every 30 s writes the coin
		string early = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-test-" + System.Guid.NewGuid().ToString("N"));
		GameSession.RunProgram(early, "tap 320 700", "wait 10");
		Assert.DoesNotContain("GoldCoin", GameSession.RunProgram(early, "objects Coin"));

		// One XP short of level 4, whose bonus raises the regen limit by one.
		string saved = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-test-" + System.Guid.NewGuid().ToString("N"));
		System.IO.Directory.CreateDirectory(saved);
		string prefs = System.IO.Path.Combine(saved, "playerprefs.json");
		System.IO.File.WriteAllText(prefs, "{\"TotalXp\": 279}");
		string killed = GameSession.RunProgram(saved, "tap 320 700", "tap 300 700", "enter GoldCoin(Clone) Machine/Pan_Player", "wait 31", "show");
		Assert.Equal(4, GameSession.Shown(killed, "UI Root/Main/Level"));

		// Started again with 40 coins: the shake meter is back, and a coin regenerates up to the limit of 41.
		JsonObject saved_prefs = JsonNode.Parse(System.IO.File.ReadAllText(prefs)).AsObject();
		saved_prefs["Player.ItemHandler.coin_income"] = 4000;
		System.IO.File.WriteAllText(prefs, saved_prefs.ToJsonString());
		string again = GameSession.RunProgram(saved, "objects Coin", "show", "wait 31", "show");
		Assert.Contains("GoldCoin(Clone)", again);
		int shake_meter_at_start = int.Parse(System.Text.RegularExpressions.Regex.Match(again, @"UI Root/Main/ShakeMeter: (\d+)").Groups[1].Value);
		Assert.InRange(shake_meter_at_start, 1, GameSession.Shown(killed, "UI Root/Main/ShakeMeter"));
		Assert.Equal(41, GameSession.Shown(again, "UI Root/Main/Coins"));
	}
}
