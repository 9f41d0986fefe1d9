using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class BonusItemTests
{
	private static int dozer_dollars(string screen)
	{
		return GameSession.Shown(screen, "UI Root/Main/DozerDollars");
	}

	[Fact]
	public void BuyingABombWithDozerDollarsThroughItsConfirmationDropsIt()
	{
		using (GameSession game = new GameSession())
		{
			// A first start's 5 dozer dollars. Cancelled, the confirmation spends nothing.
			string cancelled = game.Run("click UI Root/Main/BonusItems", "click UI Root/BonusItemScreen/Bomb", "show", "click Game/Dialog/DialogBoxBuyAndGetScreen/Cancel", "wait 0.5", "show");
			Assert.Contains("Game/Dialog/DialogBoxBuyAndGetScreen/Confirm: Buy", cancelled);
			Assert.DoesNotContain("no active object", cancelled);
			Assert.Empty(Object.FindObjectsOfType<ItemBomb>());

			string before = game.Run("click UI Root/BonusItemScreen/Bomb", "show");
			string after = game.Run("click Game/Dialog/DialogBoxBuyAndGetScreen/Confirm", "wait 1", "show");
			Assert.Equal(dozer_dollars(cancelled), dozer_dollars(before));
			Assert.Equal(dozer_dollars(before) - 3, dozer_dollars(after));
			Assert.DoesNotContain("DialogBoxBuyAndGetScreen", after);
			Assert.Single(Object.FindObjectsOfType<ItemBomb>());
			Assert.Contains("UI Root/BonusItemScreen/Drill/Cost: 5", after);

			// On the same screen the drill (5) is refused with 2 left, and a second bomb asks for its confirmation again.
			string drill = game.Run("click UI Root/BonusItemScreen/Drill", "show");
			Assert.DoesNotContain("DialogBoxBuyAndGetScreen", drill);
			Assert.Equal(dozer_dollars(after), dozer_dollars(drill));
			DozerDollarManager.instance.add_dozer_dollars(1, DozerDollarManager.EarnType.DebugCheat, "test");
			game.Run("click UI Root/Main/BonusItems");
			Assert.Contains("DialogBoxBuyAndGetScreen/Confirm", game.Run("click UI Root/BonusItemScreen/Bomb", "show"));
			game.Run("click Game/Dialog/DialogBoxBuyAndGetScreen/Cancel", "wait 0.5");

			// Short of dozer dollars, no confirmation opens.
			DozerDollarManager.instance.spend_dozer_dollars(DozerDollarManager.DozerDollars - 2, DozerDollarManager.SpendType.ActivateBonusItem, "test");
			string short_of = game.Run("click UI Root/Main/BonusItems", "click UI Root/BonusItemScreen/Bomb", "show");
			Assert.DoesNotContain("DialogBoxBuyAndGetScreen", short_of);
		}
	}

	[Fact]
	public void ASlideInOfferShownAgainStaysItsFullTimeFromTheSecondShowing()
	{
		using (GameSession game = new GameSession())
		{
			BonusItemSlideInButtonsManager buttons = Object.FindObjectOfType<BonusItemSlideInButtonsManager>();
			buttons.show_bonus_button("Magnet");
			game.Run("wait 6");
			buttons.show_bonus_button("Magnet");
			Assert.Contains("Game/BonusItemButtons/Magnet/Toast/cost_label: 5", game.Run("wait 6", "show"));
			Assert.DoesNotContain("Magnet/Toast", game.Run("wait 5", "show"));
		}
	}

	[Fact]
	public void AMagnetBoughtAndCollectedIsKeptAndEarnsItsInterest()
	{
		string data_dir, coins;
		using (GameSession game = new GameSession())
		{
			DozerDollarManager.instance.add_dozer_dollars(5, DozerDollarManager.EarnType.DebugCheat, "test");
			// The slide-in offer of the magnet shows, and its toast asks for the confirmation.
			Object.FindObjectOfType<BonusItemSlideInButtonsManager>().show_bonus_button("Magnet");
			Assert.Contains("Game/BonusItemButtons/Magnet/Toast/cost_label: 5", game.Run("wait 0.5", "show"));
			game.Run("click Game/BonusItemButtons/Magnet/Toast", "click Game/Dialog/DialogBoxBuyAndGetScreen/Confirm", "wait 1");
			GameObject magnet = GameObject.Find("Magnet_Collectable_PREFAB(Clone)");
			Assert.NotNull(magnet);

			// Collected in the front tray (the item collector hears of it), it is kept in the item storage, and it earns
			// its interest coins.
			data_dir = game.DataDir;
			Object.FindObjectOfType<BonusItemsManager>().Collector.collect_item(magnet.GetComponent<ItemCollectable>());
			Assert.Contains(magnet.GetComponent<ItemCollectable>(), Object.FindObjectOfType<ItemStorage>().magnets);
			Assert.Empty(Object.FindObjectOfType<ItemStorage>().drills);
			coins = game.Run("wait 1", "show", "quit");
		}

		// At the next start the magnet is still kept, and its interest shows in coins.
		string next = GameSession.RunProgram(data_dir, "wait 1", "show");
		Assert.Equal(GameSession.Shown(coins, "UI Root/Main/Coins") + 1, GameSession.Shown(next, "UI Root/Main/Coins"));
	}
}
