/*
 * Samples the pusher's local z every quarter second for three seconds, within -1 to 0.
 */
using UnityEngine;
using Xunit;

public class PlowTests
{
	[Fact]
	public void PusherMovesWithinItsLimitsAndTurnsBack()
	{
		using (GameSession game = new GameSession())
		{
			Transform pusher = GameObject.Find("Machine/Plow").transform;
			float start_z = pusher.localPosition.z;
			float highest = start_z;
			for (int i = 0; i < 12; i++)
			{
				game.Run("wait 0.25");
				highest = Mathf.Max(highest, pusher.localPosition.z);
				Assert.InRange(pusher.localPosition.z, -1f, 0f);
			}
			Assert.True(highest > start_z + 0.9f);
			// Falling 0.4 below its highest point shows that it turned back.
			Assert.True(pusher.localPosition.z < highest - 0.4f);
		}
	}
}
