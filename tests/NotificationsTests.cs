/*
 * Runs the program in a new folder and counts the scheduled and cancelled notification lines it
 * prints on pause and resume. One tap before pausing adds the max regen notice to the two
 * scheduled without it.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class NotificationsTests
{
	[Fact]
	public void PauseSchedulesTheNotificationsAndResumeCancelsThem()
	{
		string data_dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		string output = GameSession.RunProgram(data_dir, "tap 320 700", "pause", "# back", "resume");
		Assert.DoesNotContain("exception", output);

		// Only the output before the first cancellation counts as what pausing scheduled.
		string paused = output.Substring(0, output.IndexOf("notification cancelled"));
		Assert.Equal(3, Regex.Matches(paused, "notification scheduled: ").Count);
		Assert.Contains("Power hour has begun!", paused);
		Assert.Contains("max regen", paused);
		// Resuming cancels all three that were scheduled.
		Assert.Equal(3, Regex.Matches(output, "notification cancelled: ").Count);
	}

	[Fact]
	public void AtTheRegenLimitNoMaxRegenNotificationIsScheduled()
	{
		string data_dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		// With no tap, the coins are still at the regen limit.
		string output = GameSession.RunProgram(data_dir, "pause");
		Assert.Equal(2, Regex.Matches(output, "notification scheduled: ").Count);
		Assert.DoesNotContain("max regen", output);
	}
}
