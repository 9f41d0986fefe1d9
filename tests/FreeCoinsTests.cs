using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class FreeCoinsTests
{
	private static int coins(string screen)
	{
		return GameSession.Shown(screen, "UI Root/Main/Coins");
	}

	[Fact]
	public void FreeCoinsTurnTheOfferWallsPointsIntoCoinsOnce()
	{
		string data_dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("OFFERWALL_POINTS", "25");
		try
		{
			string first = GameSession.RunProgram(data_dir, "show", "click UI Root/Main/FreeCoins", "wait 1", "show", "quit");
			Assert.Contains("tapjoy: show offers", first);
			int before = coins(first.Substring(0, first.IndexOf("tapjoy")));
			Assert.Equal(before + 25, coins(first));

			// The same balance on the next start is not granted again.
			string second = GameSession.RunProgram(data_dir, "click UI Root/Main/FreeCoins", "wait 1", "click UI Root/Main/FreeCoins", "wait 1", "click UI Root/Main/FreeCoins", "wait 1", "show", "quit");
			Assert.Equal(coins(first), coins(second));
			// Each press opens the wall.
			Assert.Equal(3, Regex.Matches(second, "tapjoy: show offers").Count);
		}
		finally
		{
			Environment.SetEnvironmentVariable("OFFERWALL_POINTS", null);
		}
	}

	[Fact]
	public void AWatchedVideoFromTheOutOfCoinsDialogGrantsCoins()
	{
		using (GameSession game = new GameSession())
		{
			UnityEngine.Object.FindObjectOfType<ItemHandler>().pop_up_coin_income(ItemHandler.CoinIncome);
			game.Run("wait 0.5", "tap 320 700");

			string after = game.Run("click Game/DialogManager/DialogOutOfCoins/Free", "wait 1", "show");
			Assert.Contains("flurry event: AD_WATCHED", after);
			// 6 coins a video; games started before in this process still hear the ad network's static event.
			Assert.True(coins(after) > 0 && coins(after) % 6 == 0);
			Assert.DoesNotContain("Out of coins", after);
		}
	}
}
