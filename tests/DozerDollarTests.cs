using System;
using Xunit;

public class DozerDollarTests
{
	// A dozer dollar gift, given as the debug menu's Gifts entry gives it: the balance shown rises and is saved.
	[Fact]
	public void ADozerDollarGiftRaisesTheBalanceShownAndSaved()
	{
		Environment.SetEnvironmentVariable("GAME_DEBUG", "1");
		try
		{
			string data_dir;
			int before;
			using (GameSession game = new GameSession())
			{
				data_dir = game.DataDir;
				before = GameSession.Shown(game.Run("show"), "UI Root/Main/DozerDollars");
				DebugMenuTests.Choose(game, "Gifts");
				DebugMenuTests.Choose(game, "Add Gift");
				Assert.Equal(before + 1, GameSession.Shown(game.Run("show"), "UI Root/Main/DozerDollars"));
				game.Run("quit");
			}

			string restarted = GameSession.RunProgram(data_dir, "show");
			Assert.Equal(before + 1, GameSession.Shown(restarted, "UI Root/Main/DozerDollars"));
		}
		finally
		{
			Environment.SetEnvironmentVariable("GAME_DEBUG", null);
		}
	}
}
