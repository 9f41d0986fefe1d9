using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ShopTests
{
	private static int value(string screen, string name)
	{
		return GameSession.Shown(screen, "UI Root/Main/" + name);
	}

	[Fact]
	public void AShopPurchaseEndsUnpaidWithNothingGranted()
	{
		using (GameSession game = new GameSession())
		{
			string before = game.Run("show");
			Assert.DoesNotContain("CoinShopScreen", before);
			// The store's product list has the starter pack's offer, so the starter pack is on.
			Assert.DoesNotContain("Starter pack is disabled", game.Output);
			Assert.True(ProductSaleManager.StarterPackEnabled);

			string shop = game.Run("click UI Root/Main/CoinShop", "show");
			Assert.Contains("UI Root/CoinShopScreen/Tier1: Coins tier 1", shop);
			// The time left on a sale, in the game's language data's time units (no sale: none left).
			Assert.Contains("UI Root/CoinShopScreen/SaleTimeRemaining: 0d 0h 0m 0s", shop);

			string after = game.Run("click UI Root/CoinShopScreen/Tier4", "click UI Root/CoinShopScreen/RemoveAds", "wait 1", "show");
			Assert.Contains("Game/Menus/message_popup/label: Payment not made for coins_tier_4", after);
			Assert.Equal(value(before, "Coins"), value(after, "Coins"));
			Assert.Equal(value(before, "DozerDollars"), value(after, "DozerDollars"));
			// The remove ads purchase, unpaid, leaves the banners on.
			Assert.True(GameObject.Find("Game/AdSystem/banner").activeSelf);
			Assert.Equal(0, PlayerPrefs.GetInt(IAPOfferActionRemoveAds.REMOVE_ADS_PURCHASED_PLAYER_PREF_KEY, 0));

			string dozer_dollar_shop = game.Run("click UI Root/Main/DozerDollarShop", "click UI Root/DozerDollarShopScreen/Tier1", "show");
			Assert.Contains("Purchase failed: Payment not made for dozer_dollars_tier_1", dozer_dollar_shop);
			Assert.Equal(value(before, "DozerDollars"), value(dozer_dollar_shop, "DozerDollars"));
		}
	}

	[Fact]
	public void AStartedSaleCountsDownAndGoesOnAfterARestart()
	{
		string data_dir;
		using (GameSession game = new GameSession())
		{
			data_dir = game.DataDir;
			// The sale timer began two days and an hour ago: back in the app, the first sale is on and counts down.
			PlayerPrefs.SetInt(GameSaveKeys.CURRENT_SALE_START_TIME, TimeUtil.date_time_to_time_stamp(DateTime.UtcNow.AddDays(-2).AddHours(-1)));
			string shop = game.Run("resume", "click UI Root/Main/CoinShop", "wait 1", "show", "quit");
			Assert.Matches("CoinShopScreen/SaleTimeRemaining: 0d 22h 59m [0-9]+s", shop);
			Assert.True(ProductSaleManager.IsFirstSaleActive && !ProductSaleManager.IsSecondSaleActive);
		}

		// At the next start the sale goes on.
		string next = GameSession.RunProgram(data_dir, "click UI Root/Main/CoinShop", "wait 1", "show");
		Assert.Matches("CoinShopScreen/SaleTimeRemaining: 0d 22h 5[89]m [0-9]+s", next);
		// A start begins the starter pack's offer timer, a day long.
		string end = Regex.Match(File.ReadAllText(Path.Combine(data_dir, "playerprefs.json")), "\"" + ProfileManager.STARTER_PACK_TIMER_END_SAVE_KEY + "\": \"(\\d+)\"").Groups[1].Value;
		Assert.InRange((new DateTime(long.Parse(end), DateTimeKind.Utc) - DateTime.UtcNow).TotalHours, 23.9, 24.0);
	}

	[Fact]
	public void APaidPurchaseGrantsWhatItsOfferBuys()
	{
		using (GameSession game = new GameSession())
		{
			string before = game.Run("show");
			// Only here is the store taken as paid: it reports the transaction of the starter pack.
			StoreKitManager.purchaseSuccessfulEvent(new StoreKitTransaction { productIdentifier = IAPGroup.IAP_STARTER_PACK, quantity = 1 });
			string after = game.Run("wait 1", "show");
			Assert.Equal(value(before, "Coins") + 500, value(after, "Coins"));
			Assert.Equal(value(before, "DozerDollars") + 20, value(after, "DozerDollars"));
		}
	}
}
