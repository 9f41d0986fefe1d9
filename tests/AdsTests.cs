using UnityEngine;
using Xunit;

public class AdsTests
{
	[Fact]
	public void AnInterstitialIsAskedForOnRunningOutOfCoinsAndAfterIdleTime()
	{
		using (GameSession game = new GameSession())
		{
			// The first start's tutorial holds the touch input, and with it the idle count, until it is done.
			game.Run("click Game/ItemHandler/TutorialSection1", "click Game/ItemHandler/TutorialSection1", "click Game/ItemHandler/TutorialSection1");

			// Running out of coins: the out of coins notice (a cash deal by day, more games by night).
			Object.FindObjectOfType<ItemHandler>().pop_up_coin_income(ItemHandler.CoinIncome);
			string out_of_coins = game.Run("wait 0.5", "tap 320 700");
			Assert.Contains("notification NO_COINS_INTERSTITIAL_IOS", out_of_coins);

			// Idle time: nothing before the idle time, an interstitial once it has passed, and a touch starts it over.
			Assert.DoesNotContain("chartboost: show interstitial", game.Run("wait 80"));
			Assert.Contains("chartboost: show interstitial", game.Run("wait 15"));
			Assert.DoesNotContain("chartboost: show interstitial", game.Run("wait 80", "tap 10 10", "wait 80"));

			// A new session: back from the background, an interstitial is asked for.
			string new_session = game.Run("pause", "resume");
			Assert.Contains("playhaven: content", new_session);
		}
	}

	[Fact]
	public void LeavingAScreenRotatesTheInHouseBanners()
	{
		using (GameSession game = new GameSession())
		{
			string first = game.Run("wait 6", "click UI Root/Main/MenuButton", "click UI Root/Menu/Back", "wait 1", "show");
			string next = game.Run("wait 5", "click UI Root/Main/MenuButton", "click UI Root/Menu/Back", "wait 1", "show");
			Assert.Contains("UI Root/Main/AdSpaceFiller/HorseFrenzy: [banner_HorseFrenzy]", first);
			Assert.Contains("UI Root/Main/AdSpaceFiller/FrogToss: [banner_FrogToss]", next);
			Assert.DoesNotContain("HorseFrenzy", next);

			// Set up again with the banner on show named for no app: it is left out, and the rotation starts over.
			Transform filler = GameObject.Find("UI Root/Main/AdSpaceFiller").transform;
			filler.Find("FrogToss").gameObject.name = "Frog Toss";
			AdSystem.instance.internal_banner_setup(new[] { filler.Find("HorseFrenzy").gameObject, filler.Find("Frog Toss").gameObject, filler.Find("PrizeClaw").gameObject });
			string renamed = game.Run("show");
			Assert.Contains("UI Root/Main/AdSpaceFiller/HorseFrenzy: [banner_HorseFrenzy]", renamed);
			Assert.DoesNotContain("Frog Toss", renamed);
		}
	}
}
