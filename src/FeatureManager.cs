/*
 * FeatureManager: answers whether a game feature is unlocked. The unlock state of each feature is kept in
 * PlayerPrefs under "Feature.<name>" (1 = unlocked), where the game writes it when a feature unlocks.
 */
using UnityEngine;

public static class FeatureManager
{
	private const string FEATURE_SAVE_KEY_PREFIX = "Feature.";
	private const int FEATURE_UNLOCKED_SAVE_VALUE = 1;
	private const int FEATURE_LOCKED_SAVE_VALUE = 0;

	//==========================================================================
	private static string get_save_key(GameFeatures feature)
	{
		return FEATURE_SAVE_KEY_PREFIX + feature.ToString();
	} // get_save_key()

	//==========================================================================
	public static bool get_is_feature_unlocked(GameFeatures feature)
	{
		return PlayerPrefs.GetInt(get_save_key(feature), FEATURE_LOCKED_SAVE_VALUE) == FEATURE_UNLOCKED_SAVE_VALUE;
	} // get_is_feature_unlocked()

	//==========================================================================
	// Writes the feature's unlock state, where get_is_feature_unlocked reads it.
	public static void set_is_feature_unlocked(GameFeatures feature, bool is_unlocked)
	{
		PlayerPrefs.SetInt(get_save_key(feature), is_unlocked ? FEATURE_UNLOCKED_SAVE_VALUE : FEATURE_LOCKED_SAVE_VALUE);

		return;
	} // set_is_feature_unlocked()

	//==========================================================================
	public static bool get_is_feature_locked(GameFeatures feature)
	{
		return get_is_feature_unlocked(feature) == false;
	} // get_is_feature_locked()
} // FeatureManager
