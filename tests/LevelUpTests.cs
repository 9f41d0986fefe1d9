using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class LevelUpTests
{
	private static int level(string screen)
	{
		return GameSession.Shown(screen, "UI Root/Main/Level");
	}

	// Gives XP up to one short of the next level, as coins collected before would have.
	private static void xp_to_one_short()
	{
		Object.FindObjectOfType<Progression>().add_xp(Progression.NextLevelXPRequirement - Progression.CurrentXP - 1, true);
	}

	[Fact]
	public void TheCoinThatReachesTheRequirementLevelsUpAndRaisesTheCoinWallForItsTime()
	{
		using (GameSession game = new GameSession())
		{
			// The next bonus is the first of the table, the coin wall
			Object.FindObjectOfType<LevelBonusManager>().update_level_bonus(0, true);
			xp_to_one_short();
			game.Run("tap 320 700");
			int level_before = level(game.Run("show"));
			int requirement_before = Progression.NextLevelXPRequirement;
			Transform wall = GameObject.Find("Machine/CoinWall").transform;
			float wall_down = wall.position.y;

			string after = game.Run("enter GoldCoin(Clone) Machine/Pan_Player", "show");
			Assert.Equal(level_before + 1, level(after));
			Assert.True(Progression.NextLevelXPRequirement > requirement_before);
			Assert.Equal(0f, Progression.LevelProgress);

			game.Run("wait 1");
			Assert.Equal(0.25f, wall.position.y, 2);
			game.Run("wait 25");
			Assert.Equal(0.25f, wall.position.y, 2);
			game.Run("wait 6");
			Assert.Equal(wall_down, wall.position.y, 2);
		}
	}

	// A start restores the level's place in the bonus table: the level up from 1 gives the coin shower (coins dropped with
	// no tap), from 2 the giant coin, from 4 the silver burst coin, from 5 the gift coin (levels above 3 need more XP each,
	// worked out alike by a start and a level up); the level-up popup shows, and the bonus coin is collected (a silver
	// burst with its XP popup and combo).
	[Theory]
	[InlineData(159, 2, "GoldCoin(Clone)")]
	[InlineData(219, 3, "GGiantCoin")]
	[InlineData(321, 5, "SilverBurstCoin(Clone)")]
	[InlineData(364, 6, "GGiantCoin")]
	public void EachLevelGivesItsBonus(int total_xp, int new_level, string bonus_coin)
	{
		string data_dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(data_dir);
		File.WriteAllText(Path.Combine(data_dir, "playerprefs.json"), "{\"TotalXp\": " + total_xp + "}");

		string output = GameSession.RunProgram(data_dir, "show", "tap 320 700", "enter GoldCoin(Clone) Machine/Pan_Player", "wait 0.1", "show", "wait 3",
			"objects Coin", "enter " + bonus_coin + " Machine/Pan_Player", "wait 0.1", "quit");
		Assert.Equal(new[] { new_level - 1, new_level }, Regex.Matches(output, @"UI Root/Main/Level: (\d+)").Select(m => int.Parse(m.Groups[1].Value)));
		Assert.Contains(bonus_coin, output);
		Assert.Contains("LevelUpPopup: LevelUpPopup", output);
		Assert.DoesNotContain("exception", output, StringComparison.OrdinalIgnoreCase);
	}
}
