using System;
using System.IO;
using UnityEngine;
using Xunit;

public class TutorialTests
{
	private const string SECTION = "Game/ItemHandler/TutorialSection1";

	[Fact]
	public void AFirstStartShowsTheFirstTutorialStepAndATapMovesOn()
	{
		using (GameSession game = new GameSession())
		{
			string first = game.Run("show");
			Assert.Contains(SECTION + "/Step1: Welcome!", first);
			Assert.DoesNotContain("/Step2", first);

			// A tap on the step, in the lower middle of the screen
			string second = game.Run("tap 320 300", "show");
			Assert.Contains(SECTION + "/Step2: ", second);
			Assert.DoesNotContain("/Step1", second);

			// Past the last step the section closes
			string done = game.Run("click " + SECTION, "click " + SECTION, "wait 1", "show");
			Assert.DoesNotContain("TutorialSection", done);
			Assert.DoesNotContain("exception", game.Output);
		}
	}

	[Fact]
	public void TheNextStartPlaysTheNextSectionOnlyOnceTheFirstIsDone()
	{
		string data_dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		// The Menu closes the section unfinished: the game it paused runs again, and the section is not seen
		string[] menu = GameSession.RunProgram(data_dir, "click " + SECTION, "show", "click UI Root/Main/MenuButton", "wait 1", "show", "quit").Split("UI Root/Main/Coins: ");
		Assert.Contains("TutorialSection1/Step2", menu[1]);
		Assert.True(GameSession.Shown(menu[2], "UI Root/Main/ShakeMeter") >= GameSession.Shown(menu[1], "UI Root/Main/ShakeMeter") + 19);
		// Finished under the prizes dialog, it closes and is seen
		Assert.Contains("TutorialSection1/Step1", GameSession.RunProgram(data_dir, "show", "click UI Root/Main/PrizesButton", "click " + SECTION, "click " + SECTION, "click " + SECTION, "quit"));
		string next = GameSession.RunProgram(data_dir, "show", "quit");
		Assert.Contains("TutorialSection2/Step1: ", next);
		Assert.DoesNotContain("exception", next);
	}

	[Fact]
	public void ThePromptsShowAtTheirMomentsAndClearOnTap()
	{
		using (GameSession game = new GameSession())
		{
			Assert.DoesNotContain("Notice", game.Run("show"));

			// Once the shake meter holds a shake: the shake prompt, which a tap clears
			Assert.Contains("UI Root/Main/Notice/ShakePrompt", game.Run("wait 1", "show"));
			Assert.DoesNotContain("Notice", game.Run("click ShakePrompt", "show"));

			// Back from a pause: the game paused prompt, which a tap clears once it has been up a moment
			Assert.Contains("UI Root/Main/Notice/TryTappingPrompt", game.Run("pause", "resume", "show"));
			Assert.Contains("Notice/TryTappingPrompt", game.Run("click TryTappingPrompt", "show"));
			Assert.DoesNotContain("Notice", game.Run("wait 1", "click TryTappingPrompt", "show"));

			// Taps past the drop limit: why the coins are limited
			string limit = "";
			for (int i = 0; i < 8 && !limit.Contains("WhyCoinLimitPrompt"); i++) { limit = game.Run("tap 320 700", "show"); }
			Assert.Contains("UI Root/Main/Notice/WhyCoinLimitPrompt", limit);
			Assert.DoesNotContain("Notice", game.Run("click WhyCoinLimitPrompt", "show"));

			// A tap with no coin left: the coin count
			string out_of_coins = "";
			for (int i = 0; i < 80 && !out_of_coins.Contains("CoinCountPrompt"); i++) { out_of_coins = game.Run("tap 320 700", "wait 0.5", "show"); }
			Assert.Contains("UI Root/Main/Notice/CoinCountPrompt", out_of_coins);
			Assert.DoesNotContain("Notice", game.Run("click CoinCountPrompt", "show"));
			Assert.DoesNotContain("exception", game.Output);
		}
	}
}
