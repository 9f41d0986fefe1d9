/*
 * PuzzleData: the save data of the puzzle spaces. bundle_key names the save bundle; save_space_available
 * writes which of the nine puzzle spaces are free ("empty") or hold a piece, and tells whether there was
 * space data to save.
 */
using UnityEngine;

public static class PuzzleData
{
	public const string bundle_key = "PuzzleData";

	private const string SPACE_SAVE_KEY = "space";
	private const string EMPTY_SPACE_VALUE = "empty";

	//==========================================================================
	public static bool save_space_available()
	{
		bool has_space_data = false;

		for (int i = 0; i < PuzzleManager.space_from_save.Length; ++i)
		{
			string space_value = PuzzleManager.space_from_save[i];

			if (string.IsNullOrEmpty(space_value) == false)
			{
				has_space_data = true;
			} // if
			else
			{
				space_value = EMPTY_SPACE_VALUE;
			} // else

			PlayerPrefs.SetString(PuzzleData.bundle_key + "." + SPACE_SAVE_KEY + (i + 1), space_value);
		} // for

		PlayerPrefs.Save();

		return has_space_data;
	} // save_space_available()
} // PuzzleData
