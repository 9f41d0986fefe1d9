using System.Reflection;
using UnityEngine;
using Xunit;

public class GameSpeedTests
{
	[Fact]
	public void TheGameSpeedSetsHowFarThePusherMovesInAWait()
	{
		using (GameSession game = new GameSession())
		{
			GameSpeed game_speed = (GameSpeed)typeof(Main).GetField("m_game_speed", BindingFlags.Instance | BindingFlags.NonPublic)
				.GetValue(Object.FindObjectOfType<Main>());
			Transform pusher = GameObject.Find("Machine/Plow").transform;
			game.Run("wait 0.2");

			float normal = moved(game, pusher);
			Assert.True(normal > 0.1f);

			game_speed.Speed = 0.5f;
			Assert.InRange(moved(game, pusher), normal * 0.45f, normal * 0.55f);

			// The speed is capped at the configuration's top speed (1 here).
			game_speed.Speed = 3f;
			Assert.InRange(moved(game, pusher), normal * 0.95f, normal * 1.05f);

			game_speed.pause();
			Assert.Equal(0f, moved(game, pusher));

			game_speed.resume_default_game_speed();
			Assert.InRange(moved(game, pusher), normal * 0.95f, normal * 1.05f);
		}
	}

	private static float moved(GameSession game, Transform pusher)
	{
		float z = pusher.localPosition.z;
		game.Run("wait 0.25");
		return Mathf.Abs(pusher.localPosition.z - z);
	}
}
