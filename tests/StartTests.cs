/*
 * Starts the program three times over one data directory and checks that the main screen's values
 * survive a restart and that the play count keeps counting.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class StartTests
{
	// The main screen's lines of the last `show` in the output.
	private static string MainScreen(string output)
	{
		MatchCollection lines = Regex.Matches(output, @"^UI Root/Main/(Coins|DozerDollars|Level|XPBar): .*$", RegexOptions.Multiline);
		// Takes the last four matching lines, those of the final show. With two shows in the
		// output, eight lines match and the second four are kept. Fewer than four matches throws.
		return string.Join("\n", new[] { lines[lines.Count - 4].Value, lines[lines.Count - 3].Value, lines[lines.Count - 2].Value, lines[lines.Count - 1].Value });
	}

	[Fact]
	public void AFirstStartShowsTheStartingValuesAndANewStartRestoresThem()
	{
		string data_dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

		string first = GameSession.RunProgram(data_dir, "show", "tap 320 700", "show", "quit");
		Assert.DoesNotContain("exception", first);
		Assert.Contains("UI Root/Main/Coins: 40\nUI Root/Main/DozerDollars: 5\nUI Root/Main/Level: 0\nUI Root/Main/XPBar: [xp_bar_fill] fill 0", first);
		// The tap spends one coin, so 40 becomes 39.
		Assert.Contains("UI Root/Main/Coins: 39", MainScreen(first));

		string again = GameSession.RunProgram(data_dir, "show", "quit");
		Assert.DoesNotContain("exception", again);
		Assert.Equal(MainScreen(first), MainScreen(again));

		// The third start counts on from the play count the second saved.
		using (GameSession game = new GameSession(data_dir))
		{
			Assert.Equal(3, UnityEngine.Object.FindObjectOfType<sGame>().play_count.count);
		}
	}
}
