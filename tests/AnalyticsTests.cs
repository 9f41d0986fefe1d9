/*
 * Runs the game as separate starts that share one data folder, and reads the flurry lines the
 * program prints and the playerprefs.json it leaves behind. One test checks that the coin_sale
 * case is logged and saved on the first start and only read back on the next. The other checks
 * that the time to the first coin drop is logged once, across starts as well.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class AnalyticsTests
{
	private static string new_data_dir()
	{
		// Each call gives a new folder name, so no saved state from another test is picked up.
		return Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	}

	private static string saved_case(string data_dir)
	{
		// Pulls the saved case number for coin_sale out of the prefs file's text.
		return Regex.Match(File.ReadAllText(Path.Combine(data_dir, "playerprefs.json")), "\"AbTestManager::Case::coin_sale\": (\\d+)").Groups[1].Value;
	}

	[Fact]
	public void AnAbCaseIsChosenOnceAndKeptOnTheNextStart()
	{
		string data_dir = new_data_dir();
		string first = GameSession.RunProgram(data_dir, "quit");
		Match started = Regex.Match(first, "flurry event: gameplay subtype_1=ABTest subtype_2=coin_sale subtype_3=(\\w+)");
		Assert.True(started.Success);
		string chosen = saved_case(data_dir);
		// A saved 0 must have been logged as "control", and any other number as "test".
		Assert.Equal(started.Groups[1].Value, chosen == "0" ? "control" : "test");

		string second = GameSession.RunProgram(data_dir, "quit");
		// The second start keeps the saved case and sends no ABTest event.
		Assert.DoesNotContain("ABTest", second);
		Assert.Equal(chosen, saved_case(data_dir));
	}

	[Fact]
	public void TheTimeToTheFirstDropIsTrackedOnce()
	{
		string data_dir = new_data_dir();
		string first = GameSession.RunProgram(data_dir, "wait 2", "tap 320 700", "wait 1", "tap 320 700", "quit");
		MatchCollection tracked = Regex.Matches(first, "flurry event: gameplay subtype_1=first_coin_drop subtype_2=([\\d.]+)");
		Assert.Single(tracked);
		// The first tap follows a 2 second wait, so the logged time must fall between 2.0 and 2.2;
		// the invariant culture reads the dot.
		Assert.InRange(double.Parse(tracked[0].Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture), 2.0, 2.2);

		// A later start in the same folder logs nothing, so the once is kept in the saved data.
		Assert.DoesNotContain("first_coin_drop", GameSession.RunProgram(data_dir, "tap 320 700", "quit"));
	}
}
