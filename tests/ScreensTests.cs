/*
 * The tests run the game through GameSession, either in process, where they also read and call
 * scene objects, or as a whole program run over a data folder, where only its text output is
 * checked. The text of each "show" holds a screen's labels as "path: text" lines, and the tests
 * look for labels, count them or split on them. Tests that need a later start share one fresh data
 * folder between their runs, so what one run saved is what the next one loads.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Screens and dialogs, options, the back button and quit, loading and welcome screens.
public class ScreensTests
{
	/// <summary>
	/// Each call gives a new folder under the temp path, so no test starts from prefs left by
	/// another.
	/// </summary>
	private static string new_data_dir() { return Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N")); }

	/// <summary>
	/// The text is escaped, so it is counted literally even if it holds regex characters.
	/// </summary>
	private static int count(string output, string text) { return Regex.Matches(output, Regex.Escape(text)).Count; }

	[Fact]
	public void TheMenuButtonShowsTheMenuScreenAndBackHidesItAgain()
	{
		using (GameSession game = new GameSession())
		{
			Assert.DoesNotContain("UI Root/Menu/", game.Run("show"));

			// The main screen's coin label is still shown with the menu open, so the menu lies
			// over the main screen rather than replacing it.
			string menu = game.Run("click UI Root/Main/MenuButton", "show");
			Assert.Equal(ScreenType.Menu, Menus.CurrentScreen);
			Assert.Contains("UI Root/Menu/Title: Menu", menu);
			Assert.Contains("UI Root/Main/Coins: ", menu);

			string options = game.Run("click UI Root/Menu/Options", "show");
			Assert.Contains("UI Root/Options/Privacy: Privacy Policy", options);
			Assert.DoesNotContain("UI Root/Menu/", options);

			string back = game.Run("click UI Root/Options/Back", "click UI Root/Menu/Back", "show");
			Assert.Equal(ScreenType.Main, Menus.CurrentScreen);
			Assert.DoesNotContain("UI Root/Menu/", back);
			Assert.DoesNotContain("UI Root/Options/", back);
			Assert.DoesNotContain("exception", game.Output);
		}
	}

	[Fact]
	public void ADialogOpensWithTheParameterOfItsButtonAndItsCloseButtonClosesIt()
	{
		using (GameSession game = new GameSession())
		{
			string open = game.Run("click UI Root/Main/MenuButton", "click UI Root/Menu/About", "show");
			GameObject dialog = GameObject.Find("Game/DialogManager/DialogAbout");
			Assert.NotNull(dialog);
			// The About button's parameter reaches the dialog twice: as the dialog manager's
			// stored value and as the dialog's own label.
			Assert.Equal(false, UnityEngine.Object.FindObjectOfType<DialogManager>().get_dialog_parameters(dialog)[DialogParamType.InternalUrl]);
			Assert.Contains("DialogAbout/LocalLink: Local link: False", open);

			string closed = game.Run("click Game/DialogManager/DialogAbout/Close", "show");
			Assert.Null(GameObject.Find("Game/DialogManager/DialogAbout"));
			Assert.DoesNotContain("DialogAbout", closed);
			Assert.DoesNotContain("exception", game.Output);
		}
	}

	[Fact]
	public void MessagePopupsQueueAndShowOneAfterTheOther()
	{
		using (GameSession game = new GameSession())
		{
			Menus menus = UnityEngine.Object.FindObjectOfType<Menus>();
			menus.push_popup("first");
			menus.push_popup("second");
			// While the first popup is on show, no part of the second one's text is shown yet.
			string first = game.Run("show");
			Assert.Contains("message_popup/label: first", first);
			Assert.DoesNotContain("second", first);
			// Each popup stays under six seconds: the second one follows the first, and after it
			// none is left.
			Assert.Contains("message_popup/label: second", game.Run("wait 6", "show"));
			Assert.DoesNotContain("message_popup", game.Run("wait 6", "show"));
		}
	}

	[Fact]
	public void APopupAskedForWhileOneShowsWaitsAndTheShownOneStays()
	{
		using (GameSession game = new GameSession())
		{
			PopupManager popups = UnityEngine.Object.FindObjectOfType<PopupManager>();
			Transform location = GameObject.Find("UI Root/Popups").transform;
			popups.request_popup(false, ResourceManager.ResourceId.PuzzleUnlockedPopup, PopupManager.PopupLocations.Center);
			GameObject shown = location.GetChild(0).gameObject;
			popups.request_popup(false, ResourceManager.ResourceId.PuzzleCompletedPopup, PopupManager.PopupLocations.Center);
			game.Run("wait 0.1");
			// Unity's overloaded equality makes a destroyed object compare equal to null, so this
			// checks the first popup was not destroyed by the second request.
			Assert.True(shown != null);
			Assert.Equal(1, location.childCount);
		}
	}

	[Fact]
	public void AQuitRequestLongAfterTheStartWaitsItsTwentySecondsBeforeTheMenuDialogComesBack()
	{
		using (GameSession game = new GameSession())
		{
			// The wait puts the request past the start's first twenty seconds; the menu dialog is
			// still absent a second later and back twenty seconds after that.
			game.Run("wait 21");
			UnityEngine.Object.FindObjectOfType<Menus>().user_is_quitting();
			game.Run("wait 1");
			Assert.Null(GameObject.Find("Game/DialogManager/menu_dialog_prefab"));
			game.Run("wait 20");
			Assert.NotNull(GameObject.Find("Game/DialogManager/menu_dialog_prefab"));
		}
	}

	[Fact]
	public void TheVolumeSliderTurnsTheSoundOffAndItStaysOffOnTheNextStart()
	{
		string data_dir = new_data_dir();
		string first = GameSession.RunProgram(data_dir,
			"click UI Root/Main/MenuButton", "click UI Root/Menu/Options", "tap 80 930", "click UI Root/Options/Privacy",
			"click UI Root/Options/Terms", "click UI Root/Options/MoreGames", "wait 2.1", "click UI Root/Options/Back", "click UI Root/Menu/Back", "click UI Root/Main/MenuButton", "quit");
		Assert.DoesNotContain("exception", first);
		// One button sound in three runs' counts: the first run's first click sounds, and the
		// later clicks are silent once sound is turned off; the second run stays silent, so the
		// setting was saved, and its other tap turns sound back on for the third run.
		Assert.Equal(1, count(first, "sound: button"));
		Assert.Contains("open url: http://dalratec.example/index.php?mid=PrivacyPolicy", first);
		Assert.Contains("open url: http://dalratec.example/index.php?mid=TermsOfService", first);
		Assert.Contains("playhaven: content more_games_main_menu requested", first);

		string again = GameSession.RunProgram(data_dir, "click UI Root/Main/MenuButton", "click UI Root/Menu/Options", "tap 560 930", "click UI Root/Options/Back", "quit");
		Assert.Equal(0, count(again, "sound: button"));
		Assert.Equal(1, count(GameSession.RunProgram(data_dir, "click UI Root/Main/MenuButton", "quit"), "sound: button"));
	}


	[Fact]
	public void EscapeBringsTheQuitPromptAndYesQuitsAfterSaving()
	{
		string data_dir = new_data_dir();
		// The first two Escapes leave the main screen as it was; the third brings up the quit
		// prompt.
		string first = GameSession.RunProgram(data_dir, "tap 320 700", "key Escape", "key Escape", "show", "key Escape", "show", "click UI Root/Exit/Yes", "show");
		Assert.DoesNotContain("exception", first);
		// Each show begins with the main coins label, so splitting on it and skipping the text
		// before the first gives one piece per show; the show after Yes prints nothing, leaving
		// two.
		string[] shows = first.Split("UI Root/Main/Coins: ").Skip(1).ToArray();
		Assert.Equal(2, shows.Length);
		Assert.DoesNotContain("UI Root/Exit/", shows[0]);
		Assert.Contains("UI Root/Exit/Title: Quit the game?", shows[1]);
		Assert.StartsWith("39", shows[1]);
		// Yes quits through the quit interstitial.
		Assert.Contains("playhaven: content", shows[1]);

		// The 39 coins shown before quitting are what the next start loads, so Yes saved before it
		// quit.
		Assert.Contains("UI Root/Main/Coins: 39", GameSession.RunProgram(data_dir, "show", "quit"));
	}

	[Fact]
	public void TheLoadingTextAnimatesThenTheWelcomeScreensButtonLeadsIntoTheGame()
	{
		string output = GameSession.RunProgram(new_data_dir(), "show", "wait 0.1", "show", "wait 2", "show", "quit");
		// The pieces follow the three shows: at start, after 0.1 s, and after 2 s more.
		string[] shows = output.Split("UI Root/Main/Coins: ").Skip(1).ToArray();
		Assert.Contains("WelcomeScreen/LoadingText: Loading.\n", shows[0]);
		Assert.Contains("WelcomeScreen/LoadingText: Loading..\n", shows[1]);
		Assert.DoesNotContain("WelcomeScreen/Continue", shows[1]);
		Assert.DoesNotContain("LoadingText", shows[2]);
		Assert.Contains("WelcomeScreen/Continue/Text: Continue", shows[2]);

		// In a debug build, Continue does not open the debug menu, whose button is in the top right corner.
		Environment.SetEnvironmentVariable("GAME_DEBUG", "1");
		try
		{
			using (GameSession game = new GameSession())
			{
				game.Run("wait 2.1", "tap 320 80");
				Assert.Equal(ScreenType.Main, Menus.CurrentScreen);
				Assert.Null(GameObject.Find("WelcomeScreen"));
				Assert.Null(GameObject.Find("Game/DebugMenu/Drop-down List"));
				// With GAME_DEBUG set, the Continue tap leaves the debug menu closed, and only a
				// tap on its own button opens it.
				game.Run("tap 608 945");
				Assert.NotNull(GameObject.Find("Game/DebugMenu/Drop-down List"));
				Assert.DoesNotContain("exception", game.Output);
			}
		}
		finally
		{
			// The variable is cleared in finally so a failed assert does not leave later sessions
			// in debug mode.
			Environment.SetEnvironmentVariable("GAME_DEBUG", null);
		}
	}
}
