/*
 * Names every save key: an Ids enum grouped in numeric ranges, plain string constants, a map from
 * puzzle board name to its spawn counter key, and a private map from each id to a dotted key
 * string. FeatureLock turns an id into its key with ToString(), which yields the member name
 * rather than the mapped string, so renaming a member moves where that value is saved. The notes
 * in the enum and the map ask that the two be changed together.
 */
using System.Collections.Generic;

public static class GameSaveKeys
{
	/// <summary>
	/// Enum fields serialized in the inspector, such as FeatureLock's ids, are stored by number.
	/// The explicit starts of 100, 200, 300, 400, 1000, 1100 and 2000 let a group grow at its end
	/// without renumbering the groups after it, while reordering inside a group changes which key
	/// such fields point to. Invalid (0) means no key.
	/// </summary>
	public enum Ids
	{
		//
		// NOTE: When adding new IDs here, make sure to update the 'SAVE_KEYS_DICTIONARY' also! :)
		//

		Invalid = 0,

		// Player-related keys
		PlayerCoins,
		/// <summary>
		/// Counts on from PlayerCoins at 1: PlayerDozerDollars is 2, DozerDollarsUnlocked is 3, and
		/// PlayerXp through PlayerNextLevelXp take 4 to 7.
		/// </summary>
		PlayerDozerDollars,
		DozerDollarsUnlocked,
		PlayerXp,
		PlayerLevel,
		PlayerPrevLevelXp,
		PlayerNextLevelXp,

		// Feature locks
		CoinDozerPuzzleBoardFeatureLock = 100,
		/// <summary>
		/// Feature locks run from 100 for CoinDozer to 109 for Moviez.
		/// </summary>
		CarnivalAPuzzleBoardFeatureLock,
		CarnivalBPuzzleBoardFeatureLock,
		FrogTossPuzzleBoardFeatureLock,
		HorseFrenzyPuzzleBoardFeatureLock,
		PrizeClawPuzzleBoardFeatureLock,
		PaplinkoPuzzleBoardFeatureLock,
		CarnivalCPuzzleBoardFeatureLock,
		SongzPuzzleBoardFeatureLock,
		MoviezPuzzleBoardFeatureLock,

		// Timers
		HorseFrenzyPuzzleBoardTimer = 200,
		/// <summary>
		/// Timers run from 200 for HorseFrenzy to 204 for Moviez.
		/// </summary>
		PrizeClawPuzzleBoardTimer,
		PaplinkoPuzzleBoardTimer,
		SongzPuzzleBoardTimer,
		MoviezPuzzleBoardTimer,

		// Item keys
		ItemBombInstanceData = 300,
		/// <summary>
		/// Sales restart at 400, so SecondaryCoinSale is 401 and the starter pack ids take 402
		/// through 408.
		/// </summary>
		PrimaryCoinSale = 400,
		SecondaryCoinSale,
		StarterPackSaleEnabled,
		StarterPackSaleLastShown,
		StarterPackSaleDaysTillStart,
		StarterPackSaleTimesShown,
		StarterPackInterstitialChoice,
		StarterPackDisabledFromPurchase,
		StarterPackDelayUntilStart,


		//
		// Deprecated/Legacy keys
		//

		// Feature locks
		LegacyHorseFrenzyPuzzleBoardFeatureLock = 1000,
		/// <summary>
		/// Legacy locks take 1000 to 1002; FeatureLock.load copies a bool saved under one of these
		/// names to the current key and deletes the old one.
		/// </summary>
		LegacyPrizeClawPuzzleBoardFeatureLock,
		LegacyPaplinkoPuzzleBoardFeatureLock,

		// Timers
		LegacyHorseFrenzyPuzzleBoardTimer,
		/// <summary>
		/// With no explicit value, the legacy timers continue from the locks: 1003 for HorseFrenzy,
		/// then 1004 and 1005.
		/// </summary>
		LegacyPrizeClawPuzzleBoardTimer,
		LegacyPaplinkoPuzzleBoardTimer,

		// Notifications
		LegacyNotificationsEnabled = 1100,

		// Coin board improvements settings
		CloserSpawnPointEnabled = 2000,
		/// <summary>
		/// Set explicitly to one more than CloserSpawnPointEnabled at 2000; the two tutorials
		/// follow at 2002 and 2003.
		/// </summary>
		HUDButtonPlacement = 2001,
		FTUETutorial,
		CoinShopTutorial,
	}

	//
	// Plain save keys
	//

	public const string Application = "Application";
	/// <summary>
	/// Plain keys are literal strings with no Ids member and no entry in the private map.
	/// </summary>
	public const string Id = "Id";
	public const string SCENE_MACH1 = "Mach1";
	public const string TOTAL_XP = "TotalXp";
	public const string NEXT_XP_LEVEL_REQ = "NextXpLevelReq";
	public const string CURRENT_SALE_START_TIME = "CurrentSaleStartTime";
	public const string TUTORIAL_TRIGGER_COIN_BONUS = "Tutorial.Trigger.CoinBonus";
	public const string LAST_PLAY_TIME = "LastPlayTime";
	public const string LAST_SAVE_TIMESTAMP = "LastSaveTimestamp";

	// Puzzle spawn counter save keys, by puzzle board identifier
	public static readonly Dictionary<string, string> PUZZLE_SPAWN_SAVE_KEYS = new Dictionary<string, string>
	{
		{ "CoinDozer"	, "PuzzleSpawnCounter.CoinDozer" },
		{ "CarnivalA"	, "PuzzleSpawnCounter.CarnivalA" },
		{ "CarnivalB"	, "PuzzleSpawnCounter.CarnivalB" },
		{ "CarnivalC"	, "PuzzleSpawnCounter.CarnivalC" },
		{ "FrogToss"	, "PuzzleSpawnCounter.FrogToss" },
		{ "HorseFrenzy"	, "PuzzleSpawnCounter.HorseFrenzy" },
		{ "PrizeClaw"	, "PuzzleSpawnCounter.PrizeClaw" },
		{ "Paplinko"	, "PuzzleSpawnCounter.Paplinko" },
		{ "Songz"		, "PuzzleSpawnCounter.Songz" },
		{ "Moviez"		, "PuzzleSpawnCounter.Moviez" },
	};

	//
	// Static members
	//

	private static readonly Dictionary<Ids, string> SAVE_KEYS_DICTIONARY = new Dictionary<Ids, string>
	{
		//
		// NOTE: When adding new IDs here, make sure to update the 'Ids' enum also! :)
		//

		{ Ids.PlayerCoins					 , "Player.Coins" },
		{ Ids.PlayerDozerDollars			 , "Player.DD" },  
		{ Ids.DozerDollarsUnlocked			 , "DozerDollarsUnlocked" },  
		{ Ids.PlayerXp						 , "Player.Xp" },  
		{ Ids.PlayerLevel					 , "Player.Level" },  
		{ Ids.PlayerPrevLevelXp				 , "Player.PrevLevelXp" },  
		{ Ids.PlayerNextLevelXp				 , "Player.NextLevelXp" },  

		{ Ids.CoinDozerPuzzleBoardFeatureLock		, "CoinDozerPuzzleBoardFeatureLock" },
		{ Ids.CarnivalAPuzzleBoardFeatureLock		, "CarnivalAPuzzleBoardFeatureLock" },
		{ Ids.CarnivalBPuzzleBoardFeatureLock		, "CarnivalBPuzzleBoardFeatureLock" },
		{ Ids.FrogTossPuzzleBoardFeatureLock		, "FrogTossPuzzleBoardFeatureLock" },
		{ Ids.HorseFrenzyPuzzleBoardFeatureLock		, "HorseFrenzyPuzzleBoardFeatureLock" },
		{ Ids.PrizeClawPuzzleBoardFeatureLock		, "PrizeClawPuzzleBoardFeatureLock" },
		{ Ids.PaplinkoPuzzleBoardFeatureLock		, "PaplinkoPuzzleBoardFeatureLock" },
		{ Ids.CarnivalCPuzzleBoardFeatureLock		, "CarnivalCPuzzleBoardFeatureLock" },
		{ Ids.SongzPuzzleBoardFeatureLock			, "SongzPuzzleBoardFeatureLock" },
		{ Ids.MoviezPuzzleBoardFeatureLock			, "MoviezPuzzleBoardFeatureLock" },

		{ Ids.HorseFrenzyPuzzleBoardTimer			, "HorseFrenzyPuzzleBoardTimer" },
		{ Ids.PrizeClawPuzzleBoardTimer				, "PrizeClawPuzzleBoardTimer" },
		{ Ids.PaplinkoPuzzleBoardTimer				, "PaplinkoPuzzleBoardTimer" },
		{ Ids.SongzPuzzleBoardTimer					, "SongzPuzzleBoardTimer" },
		{ Ids.MoviezPuzzleBoardTimer				, "MoviezPuzzleBoardTimer" },

		{ Ids.ItemBombInstanceData			 , "Item.BombInstanceData" },  
		{ Ids.PrimaryCoinSale				 , "ShopCoinSale.Primary" },  
		{ Ids.SecondaryCoinSale				 , "ShopCoinSale.Secondary" },  
		{ Ids.StarterPackSaleEnabled		 , "StarterPackSale.Enabled" },
		{ Ids.StarterPackSaleLastShown		 , "StarterPackSale.LastShown" },
		{ Ids.StarterPackSaleDaysTillStart	 , "StarterPackSale.DaysTillStart" },
		{ Ids.StarterPackSaleTimesShown		 , "StarterPackSale.TimesShown" },
		{ Ids.StarterPackInterstitialChoice	 , "StarterPackSale.InterstitialChoice" },
		{ Ids.StarterPackDisabledFromPurchase, "StarterPackSale.DisabledFromPurchase" },
		{ Ids.StarterPackDelayUntilStart	 , "StarterPackSale.DelayUntilStart" },

		{ Ids.LegacyHorseFrenzyPuzzleBoardFeatureLock	, "HorseFrenzyPuzzleBoardFeatureLock" },
		{ Ids.LegacyPrizeClawPuzzleBoardFeatureLock		, "PrizeClawPuzzleBoardFeatureLock" },
		{ Ids.LegacyPaplinkoPuzzleBoardFeatureLock		, "PaplinkoPuzzleBoardFeatureLock" },

		{ Ids.LegacyHorseFrenzyPuzzleBoardTimer			, "HorseFrenzyPuzzleBoardTimer" },
		{ Ids.LegacyPrizeClawPuzzleBoardTimer			, "PrizeClawPuzzleBoardTimer" },
		{ Ids.LegacyPaplinkoPuzzleBoardTimer			, "PaplinkoPuzzleBoardTimer" },

		{ Ids.LegacyNotificationsEnabled	 , "NotificationsEnabled" },

		{ Ids.CloserSpawnPointEnabled			, "CoinDropImprovements.CloserSpawn.IsEnabled" },
		{ Ids.HUDButtonPlacement				, "CoinDropImprovements.HUD.ButtonPlacement" },
		{ Ids.FTUETutorial						, "CoinDropImprovements.Tutorial.FTUE" },
		{ Ids.CoinShopTutorial					, "CoinDropImprovements.Tutorial.CoinShop" },
	};
}
