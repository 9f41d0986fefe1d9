using System.Linq;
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
	public void ADroppedCoinIsBackAtItsPlaceAfterARestart()
	{
		Vector3[] dropped;
		string data_dir;
		using (GameSession game = new GameSession())
		{
			data_dir = game.DataDir;
			game.Run("tap 320 700", "wait 1");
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
	public void TheThirtySecondSaveKeepsTheItemsOnTheBoard()
	{
		// No quit: only the save every 30 s writes the coin
		string early = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-test-" + System.Guid.NewGuid().ToString("N"));
		GameSession.RunProgram(early, "tap 320 700", "wait 10");
		Assert.DoesNotContain("GoldCoin", GameSession.RunProgram(early, "objects Coin"));

		string saved = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-test-" + System.Guid.NewGuid().ToString("N"));
		GameSession.RunProgram(saved, "tap 320 700", "wait 31");
		Assert.Contains("GoldCoin(Clone)", GameSession.RunProgram(saved, "objects Coin"));
	}
}
