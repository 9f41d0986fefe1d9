/*
 * Drives the game through GameSession and asserts on the text its commands print, on static
 * singletons and on PlayerPrefs. The Facebook test clicks buttons and reads the logged requests.
 * The Game Center test runs the program twice over one data directory, so the second start loads
 * what the first saved. The gift test calls the request event handler directly, without any UI.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class SocialTests
{
	[Fact]
	public void FacebookLogInLoadsThePlayerAndAnInviteIsSent()
	{
		using (GameSession game = new GameSession())
		{
			string login = game.Run("click UI Root/Main/Facebook");
			Assert.Contains("facebook: GET /me?fields=name,picture", login);
			Assert.Contains("facebook: GET /apprequests", login);
			Assert.True(SocialPlatform.Instance.is_logged_in);
			Assert.Equal("Player", SocialPlatform.Instance.user_name);

			Assert.Contains("facebook: app request \"Come and play\"", game.Run("click UI Root/Main/Invite"));
		}
	}

	[Fact]
	public void GameCenterReportsTheCoinsCollectedBeforeARestartOnceTheGameIsLoaded()
	{
		// A new directory per test keeps earlier saves out of the counts.
		string data_dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(data_dir);
		string first = GameSession.RunProgram(data_dir, "tap 320 700", "wait 1", "tap 320 700", "wait 1",
			"enter GoldCoin(Clone) Machine/Pan_Player", "wait 0.1", "enter GoldCoin(Clone) Machine/Pan_Player", "quit");
		Assert.Contains("game center: report score 0 to", first);

		string second = GameSession.RunProgram(data_dir, "quit");
		// The score reported at the second start must be at least 2, the two gold coins entered
		// into the pan before the first quit.
		Assert.InRange(long.Parse(Regex.Match(second, @"game center: report score (\d+) to").Groups[1].Value), 2, long.MaxValue);
	}

	[Fact]
	public void AGiftRequestFromAFriendAddsToTheGiftAmount()
	{
		using (GameSession game = new GameSession())
		{
			int before = UnityEngine.PlayerPrefs.GetInt("GiftManager:GiftType:0", 0);
			Dictionary<string, object> request = new Dictionary<string, object>
			{
				{ "id", "1" }, { "data", "rt=GIFT&lv=0&gv=1&gt=0&ga=3" },
				{ "from", new Dictionary<string, object> { { "id", "2" }, { "name", "Friend" } } },
			};
			GCFacebook.s_request_received_event(new FacebookReceivedRequest(request));
			// The rise of 3 matches ga=3 in the request data.
			Assert.Equal(before + 3, UnityEngine.PlayerPrefs.GetInt("GiftManager:GiftType:0", 0));

			// An invite is no gift.
			request["data"] = "rt=INVITE&lv=0";
			GCFacebook.s_request_received_event(new FacebookReceivedRequest(request));
			Assert.Equal(before + 3, UnityEngine.PlayerPrefs.GetInt("GiftManager:GiftType:0", 0));
		}
	}
}
