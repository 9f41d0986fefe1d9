/*
 * Keeps a running total of game seconds, saved on pause, on force quit and whenever a tracker
 * stops, and owns the GameTimeTrackingData children found in Awake. init() loads the total and
 * then each tracker, so it must run after Awake. A tracker that stops is saved, dropped from the
 * list and has its object destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using Debug = UnityEngine.Debug;

public partial class GameTimeTracking : MonoBehaviour
{
	private const string GAME_TIME_TRACKING_NAME = "GameTimeTracking";
	private const string TOTAL_TIME_IN_GAME_SAVE_KEY = "GameTime.Elapsed";

	private static bool s_is_running_time_loaded = false;
	private List<GameTimeTrackingData> m_game_time_tracking_objects;

	private static float s_total_seconds_in_game;
	public static float TotalSecondsInGame
	{
		private set { s_total_seconds_in_game = value; }
		get { return s_total_seconds_in_game; }
	}

	private static GameTimeTracking s_instance = null;
	public static void init()
	{
		validity_check_internal();

		if (s_instance != null)
		{
			s_instance.load();
		}
	}

	private void Awake()
	{
		s_instance = this;
		// Only trackers present under this object at Awake are managed; any added later are never
		// loaded.
		m_game_time_tracking_objects = new List<GameTimeTrackingData>(GetComponentsInChildren<GameTimeTrackingData>());

		foreach (GameTimeTrackingData tracking_object in m_game_time_tracking_objects)
		{
			tracking_object.on_tracking_stopped_event += destroy_tracked_object;
		}

		GlobalEventDelegateList delegate_list = EventManager.get_global_event_delegate_list();
		delegate_list.on_application_pause_event += on_application_pause_listener;
		delegate_list.on_application_force_quit_event += on_application_quit_listener;
	}

	[System.Diagnostics.Conditional("UNITY_EDITOR")]
	private static void validity_check_internal()
	{
		if (s_instance == null)
		{
			Debug.LogError("GameTimeTracking.init(): no " + GAME_TIME_TRACKING_NAME + " object is in the scene");
		}
	}

	void Update()
	{
		// Don't increment tracking if the game is paused.
		if (!ApsalaConfig.Instance.allow_tracking(this))
		{
			return;
		}

		// Frame time is counted only while tracking is allowed: ten frames of 0.1 s add one
		// second.
		TotalSecondsInGame += Time.deltaTime;
	}

	private void load()
	{
		// A first run starts the total from 0.
		TotalSecondsInGame = SaveLoad.get_float(TOTAL_TIME_IN_GAME_SAVE_KEY, 0.0f);

		// A tracking object that stops as it loads leaves the list.
		foreach (GameTimeTrackingData tracking_object in m_game_time_tracking_objects.ToArray())
		{
			// Iterating a copy lets a tracker that stops here be removed without breaking the
			// loop's enumeration.
			tracking_object.load();
		}
	}

	private void save()
	{
		SaveLoad.set_float(TOTAL_TIME_IN_GAME_SAVE_KEY, TotalSecondsInGame);
	}

	private void on_application_pause_listener(bool is_session_ending)
	{
		if (s_instance != null)
		{
			s_instance.save();
		}
	}

	private void on_application_quit_listener()
	{
		if (s_instance != null)
		{
			s_instance.save();
		}
	}

	private void destroy_tracked_object(GameTimeTrackingData object_to_destroy)
	{
		object_to_destroy.on_tracking_stopped_event -= destroy_tracked_object;
		object_to_destroy.save();
		// The total is saved along with the tracker, so both are on disk at the same moment.
		save();
		m_game_time_tracking_objects.Remove(object_to_destroy);
		Destroy(object_to_destroy.gameObject);
	}
}
