using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class CollectTests
{
	private const string DROP_ZONE_TAP = "tap 320 700";

	private static int coins(string screen)
	{
		return GameSession.Shown(screen, "UI Root/Main/Coins");
	}

	// Drops a coin and returns the command that makes the physics report it entering the trigger.
	private static string drop_and_enter(GameSession game, string trigger)
	{
		game.Run(DROP_ZONE_TAP);
		return "enter #" + Object.FindObjectsOfType<Coin>().Last().gameObject.GetInstanceID() + " " + trigger;
	}

	// A coin lost into a side gutter still gives its coin and XP, as one in the tray does, and leaves the board.
	[Fact]
	public void ACoinInAGutterIsProcessedAsCollected()
	{
		using (GameSession game = new GameSession())
		{
			string enter = drop_and_enter(game, "Machine/Pan_Carnie_Right");
			int coins_before = coins(game.Run("show"));
			int xp_before = Progression.CurrentXP;

			string after = game.Run(enter, "show");
			Assert.Equal(coins_before + 1, coins(after));
			Assert.Equal(xp_before + Progression.basic_coin_xp, Progression.CurrentXP);
			Assert.Empty(Object.FindObjectsOfType<Coin>());
		}
	}

	// Coins collected one right after another: the combo count shows; 35 in a row pay the multi-coin bonus, its popup shows.
	[Fact]
	public void CoinsCollectedInARowShowTheComboAndTheMultiCoinBonus()
	{
		using (GameSession game = new GameSession())
		{
			TutorialManager.instance.trigger_tutorial(GameSaveKeys.TUTORIAL_TRIGGER_COIN_BONUS);
			for (int i = 0; i < 36; i++)
			{
				game.Run(DROP_ZONE_TAP, "wait 1");
			}
			Assert.Equal(36, Object.FindObjectsOfType<Coin>().Length);

			string two = game.Run("enter GoldCoin(Clone) Machine/Pan_Player", "enter GoldCoin(Clone) Machine/Pan_Player", "show");
			Assert.Contains("Combo(Clone): x2", two);
			Assert.False(ItemHandler.CoinPopupActive);

			int coins_before = coins(game.Run("show"));
			string after = game.Run(Enumerable.Repeat("enter GoldCoin(Clone) Machine/Pan_Player", 34).Concat(new[] { "wait 3", "show" }).ToArray());
			Assert.True(ItemHandler.CoinPopupActive);
			Assert.Contains("CoinPopup: CoinPopup", after);
			Assert.True(coins(after) > coins_before + 34);
		}
	}

	// A new player's coins collected one at a time: the 49th pays the multi-coin bonus of 48 coins (3 coins).
	[Fact]
	public void ANewPlayersCoinsCollectedOneAtATimePayTheBonusAfter48()
	{
		using (GameSession game = new GameSession())
		{
			for (int i = 0; i < 48; i++)
			{
				game.Run(DROP_ZONE_TAP, "enter GoldCoin(Clone) Machine/Pan_Player", "wait 1.1");
			}
			int before = ItemHandler.CoinIncome;
			game.Run(DROP_ZONE_TAP, "enter GoldCoin(Clone) Machine/Pan_Player");
			Assert.Equal(before + ItemStorage.coins_to_cents(3), ItemHandler.CoinIncome);
		}
	}
}
