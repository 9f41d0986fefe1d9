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

	// In a start of its own: games started before in this process would still hear the ad network's static event.
	[Fact]
	public void AWatchedVideoFromTheOutOfCoinsDialogGrantsCoins()
	{
		// A first start's 40 coins dropped, the next tap opens the dialog.
		string[] taps = Enumerable.Repeat(new[] { "tap 320 700", "wait 0.5" }, 41).SelectMany(tap => tap).ToArray();
		string output = GameSession.RunProgram(Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N")),
			taps.Concat(new[] { "click Game/DialogManager/DialogOutOfCoins/Free", "wait 1", "show", "quit" }).ToArray());
		Assert.Contains("flurry event: AD_WATCHED", output);
		string after = output.Substring(output.IndexOf("flurry event: AD_WATCHED"));
		// 6 coins a video.
		Assert.Equal(6, coins(after));
		Assert.DoesNotContain("Out of coins", after);
	}
}
