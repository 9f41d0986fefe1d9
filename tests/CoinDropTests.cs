/*
 * Taps the drop zone and compares the coin counter and the drop-limit dots read from the "show"
 * output before and after, along with the Coin objects found in the scene. One test covers a
 * normal drop and the dot coming back later. The other empties the balance first, so the tap opens
 * the out-of-coins dialog instead of dropping.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class CoinDropTests
{
	/// <summary>
	/// The screen point both tests tap to drop a coin.
	/// </summary>
	private const string DROP_ZONE_TAP = "tap 320 700";

	private static int coins(string screen)
	{
		return GameSession.Shown(screen, "UI Root/Main/Coins");
	}

	private static int drop_limit_dots(string screen)
	{
		// Counts the dots the output printed: one fewer after a tap shows one drop used up.
		return Regex.Matches(screen, @"DropLimitDot\(Clone\): ").Count;
	}

	[Fact]
	public void TapOnTheDropZoneDropsACoinFromThePlayersCoins()
	{
		using (GameSession game = new GameSession())
		{
			// A start with 0 coins gets 500, so the tap has a coin to drop.
			if (coins(game.Run("show")) == 0)
			{
				Object.FindObjectOfType<ItemHandler>().add_coin_to_player(500);
			}
			string before = game.Run("wait 0.5", "show");
			Assert.True(coins(before) > 0);
			Assert.Empty(Object.FindObjectsOfType<Coin>());

			string after = game.Run(DROP_ZONE_TAP, "show");
			Assert.Equal(coins(before) - 1, coins(after));
			Assert.Equal(drop_limit_dots(before) - 1, drop_limit_dots(after));
			Assert.DoesNotContain("Out of coins", after);

			Coin coin = Assert.Single(Object.FindObjectsOfType<Coin>());
			Assert.Contains("GoldCoin(Clone)", game.Run("objects Coin"));
			// The new coin must lie inside the drop area's spread in x and z.
			Assert.InRange(coin.transform.position.x, -0.6f, 0.6f);
			Assert.InRange(coin.transform.position.z, 0.6f, 1.5f);

			// The drop's indicator comes back once it has regenerated.
			Assert.Equal(drop_limit_dots(before), drop_limit_dots(game.Run("wait 5", "show")));
		}
	}

	[Fact]
	public void TapWithNoCoinsLeftOpensTheOutOfCoinsDialog()
	{
		using (GameSession game = new GameSession())
		{
			// Taking away the whole income leaves 0 coins on screen half a second later, as the
			// next line checks.
			Object.FindObjectOfType<ItemHandler>().pop_up_coin_income(ItemHandler.CoinIncome);
			Assert.Equal(0, coins(game.Run("wait 0.5", "show")));
			Assert.DoesNotContain("Out of coins", game.Run("show"));

			string after = game.Run(DROP_ZONE_TAP, "show");
			Assert.Contains("Game/DialogManager/DialogOutOfCoins/Message: Out of coins!", after);
			Assert.Equal(0, coins(after));
			// The refused tap must leave no coin in the scene.
			Assert.Empty(Object.FindObjectsOfType<Coin>());
		}
	}
}
