using UnityEngine;
using Xunit;

public class GameSpeedTests
{
	private static int meter(string screen)
	{
		return GameSession.Shown(screen, "UI Root/Main/ShakeMeter");
	}

	[Fact]
	public void ATutorialStepToReadPausesTheGameUntilItsTap()
	{
		using (GameSession game = new GameSession())
		{
			Transform pusher = GameObject.Find("Machine/Plow").transform;
			game.Run("wait 0.2");
			Assert.True(moved(game, pusher) > 0.1f);

			// The first step asks for a drop; the next ones wait for the player to read them, the board standing still.
			string paused = game.Run("tap 320 300", "show");
			Assert.Contains("TutorialSection1/Step2", paused);
			Assert.Equal(meter(paused), meter(game.Run("wait 1", "show")));
			Assert.Equal(0f, moved(game, pusher));

			string running = game.Run("tap 320 300", "tap 320 300", "show");
			Assert.InRange(meter(game.Run("wait 1", "show")), meter(running) + 19, meter(running) + 21);
			Assert.True(moved(game, pusher) > 0.1f);
		}
	}

	private static float moved(GameSession game, Transform pusher)
	{
		float z = pusher.localPosition.z;
		game.Run("wait 0.25");
		return Mathf.Abs(pusher.localPosition.z - z);
	}
}
