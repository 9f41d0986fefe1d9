/*
 * The save game of the player. load() reads it from the player prefs and hands it to the systems
 * that hold it; Data holds what was loaded, such as whether this is the player's first time
 * playing. save() has the systems write their part (XP and level, coins, dozer dollars, the items
 * on the board, the shake meter, the bonus levels) and writes the player prefs to disk.
 */
using UnityEngine;

public static class SaveGame
{
	private const string HAS_PLAYED_BEFORE_SAVE_KEY = "SaveGame.HasPlayedBefore";

	public class SaveGameData
	{
		public bool is_first_time_playing = true;
	} // SaveGameData

	public static SaveGameData Data { get; private set; }

	private static BonusSystem s_bonus_system = null;

	static SaveGame()
	{
		SaveGame.Data = new SaveGameData();
	} // SaveGame()

	//==========================================================================

	public static void init(BonusSystem bonus_system)
	{
		s_bonus_system = bonus_system;

		return;
	} // init()

	//==========================================================================

	public static void load()
	{
		SaveGame.Data.is_first_time_playing = (PlayerPrefs.GetInt(HAS_PLAYED_BEFORE_SAVE_KEY, 0) == 0);
		PlayerPrefs.SetInt(HAS_PLAYED_BEFORE_SAVE_KEY, 1);
		// XP and level are read by Progression and the coins by ItemHandler when they start
		PlayerDataManager.load();
		DozerDollarManager.instance.load();

		return;
	} // load()

	//==========================================================================

	public static void save()
	{
		SaveLoad.set_int(HAS_PLAYED_BEFORE_SAVE_KEY, 1);

		Object.FindObjectOfType<Progression>().save();
		Object.FindObjectOfType<ItemHandler>().save();
		DozerDollarManager.instance.save();
		ItemStorage.instance.save_collectables_on_field();
		// What pause and quit write besides: the shake meter and the bonus levels
		Object.FindObjectOfType<ShakeSystem>().save();
		s_bonus_system.save_all_bonus_levels();

		SaveLoad.flush();

		return;
	} // save()
} // SaveGame
