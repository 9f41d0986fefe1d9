/*
 * The tests check the shake meter, read from the main screen's ShakeMeter label, and the pushes
 * that a device shake, the shake button, a bomb and an earthquake give to dropped coins. Each test
 * drops coins by tapping the board, reads a coin's Rigidbody velocity before and after the event,
 * and compares the meter shown on either side of it. Where time passes between two reads, each
 * range allows for a point of refill.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ShakeTests
{
	private static int meter(string screen)
	{
		return GameSession.Shown(screen, "UI Root/Main/ShakeMeter");
	}

	[Fact]
	public void DeviceShakePushesADroppedCoinAndSpendsTheMeterWhichRefills()
	{
		using (GameSession game = new GameSession())
		{
			string before = game.Run("wait 2", "tap 320 700", "wait 0.1", "show");
			Rigidbody coin = Object.FindObjectOfType<Coin>().GetComponent<Rigidbody>();
			Assert.Equal(Vector3.zero, coin.velocity);
			Assert.True(meter(before) >= 30);

			string shaken = game.Run("accel 0 3 0", "accel 0 0 -1", "show");
			Assert.True(coin.velocity.y > 0f);
			// The device shake costs 20 points; the range allows one point of refill between the
			// shake and the show.
			Assert.InRange(meter(shaken), meter(before) - 20, meter(before) - 19);

			// The meter refills with time, 20 points a second.
			Assert.InRange(meter(game.Run("wait 2", "show")), meter(shaken) + 39, meter(shaken) + 41);
		}
	}

	[Fact]
	public void TheShakeButtonCostsTheShakeLevelsPoints()
	{
		using (GameSession game = new GameSession())
		{
			// A small shake (1 to 9 points) costs 1, a medium one (10 to 19) 10, a large one (20 and more) 20.
			string small = game.Run("tap 320 700", "wait 0.1", "show");
			Rigidbody coin = Object.FindObjectOfType<Coin>().GetComponent<Rigidbody>();
			Assert.InRange(meter(small), 1, 9);
			// Each click spends the cost of the level the meter is at, so the three levels are
			// reached by waiting for the meter to refill between clicks.
			Assert.InRange(meter(game.Run("click UI Root/Main/ShakeButton", "show")), meter(small) - 1, meter(small));
			Assert.True(coin.velocity.y > 0f);

			string medium = game.Run("wait 0.5", "show");
			Assert.InRange(meter(medium), 10, 19);
			Assert.InRange(meter(game.Run("click UI Root/Main/ShakeButton", "show")), meter(medium) - 10, meter(medium) - 9);

			string large = game.Run("wait 1", "show");
			Assert.True(meter(large) >= 20);
			Assert.InRange(meter(game.Run("click UI Root/Main/ShakeButton", "show")), meter(large) - 20, meter(large) - 19);
		}
	}

	[Fact]
	public void AfterTheBonusItemScreenATapDropsACoinAndTheShakeButtonTakesATap()
	{
		using (GameSession game = new GameSession())
		{
			string back = game.Run("wait 2", "click UI Root/Main/BonusItems", "key Escape", "show");
			Assert.DoesNotContain("BonusItemScreen", back);
			// The shake button in the screen's bottom left corner
			Assert.InRange(meter(game.Run("tap 56 72", "show")), meter(back) - 20, meter(back) - 19);
			game.Run("tap 320 700", "wait 0.1");
			Assert.Single(Object.FindObjectsOfType<Coin>());
		}
	}

	[Fact]
	public void ABombShakesTheBoardAtItsOwnLevelOnAnEmptyAndAFullMeter()
	{
		string full_dir = Path.Combine(Path.GetTempPath(), "game-test-" + System.Guid.NewGuid().ToString("N"));
		// Fifty seconds of refill, saved at quit, give this folder a full meter; a null folder
		// starts a new one with an empty meter.
		using (GameSession game = new GameSession(full_dir)) { game.Run("wait 50", "quit"); }
		int full_meter, empty_meter;
		Vector3 full = bomb_push(full_dir, out full_meter);
		Vector3 empty = bomb_push(null, out empty_meter);
		Assert.True(full_meter >= 900 && empty_meter < 20);
		// The two pushes agree within ten percent whatever the meter, so the bomb's shake does not
		// depend on it.
		Assert.InRange(full.y, empty.y * 0.9f, empty.y * 1.1f);
	}

	// A bomb bought and dropped explodes on one of two coins: the other coin's push (away from the explosion's centre),
	// and the meter before it.
	private static Vector3 bomb_push(string data_dir, out int shake_meter)
	{
		using (GameSession game = new GameSession(data_dir))
		{
			DozerDollarManager.instance.add_dozer_dollars(5, DozerDollarManager.EarnType.DebugCheat, "test");
			game.Run("click UI Root/Main/BonusItems", "click UI Root/BonusItemScreen/Bomb", "click Game/Dialog/DialogBoxBuyAndGetScreen/Confirm", "wait 0.5");
			Object.FindObjectOfType<ItemHandler>().add_coin_to_player(500);
			game.Run("tap 320 700", "tap 200 700", "wait 0.2");
			Coin[] coins = Object.FindObjectsOfType<Coin>();
			// The coins' velocities are zeroed so the velocity read afterwards is only the
			// explosion's push.
			foreach (Coin coin in coins) { coin.GetComponent<Rigidbody>().velocity = Vector3.zero; }
			shake_meter = meter(game.Run("show"));
			game.Run("enter ItemBomb(Clone) #" + coins[0].gameObject.GetInstanceID());
			Vector3 push = coins[1].GetComponent<Rigidbody>().velocity;
			// A positive dot product with the vector from the bomb target to the coin means the
			// coin is pushed away from the explosion.
			Assert.True(Vector3.Dot(push, coins[1].transform.position - GameObject.Find("Machine/BombTarget").transform.position) > 0f);
			return push;
		}
	}

	[Fact]
	public void TheMeterIsKeptAcrossAStart()
	{
		string data_dir = Path.Combine(Path.GetTempPath(), "game-test-" + System.Guid.NewGuid().ToString("N"));
		int saved = meter(GameSession.RunProgram(data_dir, "wait 5", "show", "quit"));
		// Five seconds at 20 points a second give at least 100, and the next start shows no less
		// than was saved.
		Assert.True(saved >= 100);
		Assert.True(meter(GameSession.RunProgram(data_dir, "show", "quit")) >= saved);
	}

	[Fact]
	public void AnEarthquakeKicksTheCoinsOnTheBoard()
	{
		using (GameSession game = new GameSession())
		{
			game.Run("tap 320 700", "wait 0.1");
			Rigidbody coin = Object.FindObjectOfType<Coin>().GetComponent<Rigidbody>();
			EarthquakeSystem earthquake = Object.FindObjectOfType<EarthquakeSystem>();

			earthquake.do_earthquake_effect();
			game.Run("wait 0.5");
			Assert.True(earthquake.IsEarthquakeInProgress);
			Assert.Equal(Vector3.zero, coin.velocity);

			game.Run("wait 1");
			// The kick comes between half a second and a second and a half after the earthquake
			// starts, pushing the coin up and along positive z, and the earthquake is over within
			// three seconds more.
			Assert.True(coin.velocity.y > 0f && coin.velocity.z > 0f);

			game.Run("wait 3");
			Assert.False(earthquake.IsEarthquakeInProgress);
		}
	}
}
