/*
 * The save game of the player. load() reads it from the player prefs; Data holds what was
 * loaded, such as whether this is the player's first time playing.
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

	static SaveGame()
	{
		SaveGame.Data = new SaveGameData();
	} // SaveGame()

	//==========================================================================

	public static void load()
	{
		SaveGame.Data.is_first_time_playing = (PlayerPrefs.GetInt(HAS_PLAYED_BEFORE_SAVE_KEY, 0) == 0);
		PlayerPrefs.SetInt(HAS_PLAYED_BEFORE_SAVE_KEY, 1);
		DozerDollarManager.instance.load();

		return;
	} // load()
} // SaveGame
