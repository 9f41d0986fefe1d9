/*
 * Asset type that serializes a list of GameTimeTrackingData objects, with its asset path and
 * resource name held as constants.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameTimeTrackingSettings : ScriptableObject
{
	private const string GAME_TIME_TRACKING_SETTINGS_PATH = "Assets/Resources/GameTimeTrackingSettings.asset";
	private const string GAME_TIME_TRACKING_SETTINGS_FILENAME = "GameTimeTrackingSettings";

	private static GameTimeTrackingSettings s_instance = null;
	[SerializeField] private List<GameTimeTrackingData> m_tracking_data_objects;
}
