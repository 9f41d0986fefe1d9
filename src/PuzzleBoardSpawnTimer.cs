/*
 * Counts down, for one puzzle board, the time until its next piece spawns, and keeps that
 * countdown across sessions. Awake builds the timer at the full interval and subscribes to the
 * board's and the lock's events; Start registers the instance in a shared static list and loads
 * the saved remaining time, less the time spent away. The static init must run once to supply the
 * puzzle manager and spawner and to hook pause and quit, which save every registered timer. Each
 * frame, while the puzzle feature is unlocked and no backup restore runs, the timer ticks and
 * spawns a piece through the manager when it runs out.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(PuzzleBoard))]
[RequireComponent(typeof(FeatureLock))]
public class PuzzleBoardSpawnTimer : MonoBehaviour
{
	/// <summary>
	/// Its enum name is the save key for this board's remaining seconds, so each board needs its
	/// own id or boards overwrite each other's countdowns.
	/// </summary>
	[SerializeField] private GameSaveKeys.Ids m_save_key_id;
	/// <summary>
	/// Read only on load: no saved value plus no legacy PlayerPrefs entry under this name marks a
	/// first load.
	/// </summary>
	[SerializeField] private GameSaveKeys.Ids m_legacy_save_key_id;
	/// <summary>
	/// Full countdown length, and also the upper bound of the random start given on a first load.
	/// </summary>
	[SerializeField] private float m_spawn_interval_seconds = Utility.HOURS_PER_DAY * Utility.MINUTES_PER_HOUR * Utility.SECONDS_PER_MINUTE;//24h
	/// <summary>
	/// Only exposed through TimerOverrideDozerDollarCost; paid_to_override_spawn_timer spends
	/// nothing itself.
	/// </summary>
	[SerializeField] private int m_timer_override_dozer_dollar_cost = 5;

	/// <summary>
	/// Holds instances from Start until OnDestroy; the static pause and quit handlers save each
	/// one.
	/// </summary>
	private static List<PuzzleBoardSpawnTimer> s_spawn_timers = new List<PuzzleBoardSpawnTimer>();

	// BEST_PRACTICES
	private static Spawner s_spawner;
	private static PuzzleManager s_puzzle_manager;
	private PuzzleBoard m_cached_puzzle_board;
	private FeatureLock m_cached_feature_lock;
	// BEST_PRACTICES

	private bool m_paused = false;

	private Timer m_spawn_timer = null;

	public Timer SpawnTimer { get { return m_spawn_timer; } private set { m_spawn_timer = value; } }

	public int TimerOverrideDozerDollarCost { get { return m_timer_override_dozer_dollar_cost; } }

	[System.Diagnostics.Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
	}

	private void Awake()
	{
		validity_checks();

		m_cached_puzzle_board = GetComponent<PuzzleBoard>();
		m_cached_feature_lock = GetComponent<FeatureLock>();

		// Starts at the full interval; Start's load then replaces the remaining time with the
		// saved value.
		m_spawn_timer = new Timer();
		m_spawn_timer.set_in_seconds(m_spawn_interval_seconds);
		m_spawn_timer.start(false);

		subscribe_puzzle_event_listeners();
		m_cached_feature_lock.on_feature_lock_change_event += on_puzzle_lock_change_listener;
	}

	private void Start()
	{
		// Only a timer that has read its save writes it back
		s_spawn_timers.Add(this);
		load();
	}

	private void OnDestroy()
	{
		s_spawn_timers.Remove(this);
	}

	#region Inits and Events

	/// <summary>
	/// Must run before any timer's Update, since the heartbeat uses the spawner and manager set
	/// here; each call adds the static handlers again, so a second call makes every pause save
	/// twice.
	/// </summary>
	public static void init(PuzzleManager puzzle_manager, Spawner spawner)
	{
		s_puzzle_manager = puzzle_manager;
		s_spawner = spawner;
	
		// Dispatcher setup
		GlobalEventDelegateList delegate_list = EventManager.get_global_event_delegate_list();
		delegate_list.on_collectables_on_field_loaded_event += collectables_on_field_loaded_event_listener;
		delegate_list.on_application_pause_event += on_application_pause_listener;
		delegate_list.on_application_force_quit_event += on_application_quit_listener;
	}

	private static void collectables_on_field_loaded_event_listener()
	{
		EventManager.get_global_event_delegate_list().fire_event_on_start_new_session_event();
	}

	private static void on_application_pause_listener(bool session_ending)
	{
		SaveLoad.set_string(GameSaveKeys.LAST_PLAY_TIME, System.DateTime.UtcNow.ToString());

		foreach (var timer in s_spawn_timers)
		{
			timer.save();
		}
	}

	private static void on_application_quit_listener()
	{
		foreach (var timer in s_spawn_timers)
		{
			timer.save();
		}
	}

	public void save()
	{
		if (m_spawn_timer != null)
		{
			SaveLoad.set_float(m_save_key_id.ToString(), SpawnTimer.remaining_seconds);

			// The time of the save, from which the next load counts the time away
			SaveLoad.set_string(GameSaveKeys.LAST_PLAY_TIME, System.DateTime.UtcNow.ToString());
			// Seconds since 1970; load only checks that the value is positive and then resets it
			// to 0.
			SaveLoad.set_int(GameSaveKeys.LAST_SAVE_TIMESTAMP, (int)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1)).TotalSeconds);
		}
	}
	#endregion Inits and Events

	#region Public Interface
	private void load()
	{
		SpawnTimer.set_remaining_time(SaveLoad.get_float(m_save_key_id.ToString()));

		float time_elapsed = 0.0f;

		// Offline time is subtracted only while a positive save timestamp is present, and the
		// timestamp is reset to 0 here after use.
		if (SaveLoad.get_int(GameSaveKeys.LAST_SAVE_TIMESTAMP) > 0)
		{
			//Calculate offline time.
			System.DateTime last_time;

			if (System.DateTime.TryParse(SaveLoad.get_string(GameSaveKeys.LAST_PLAY_TIME), out last_time))
			{
				// A clock moved back gives a negative span, which clamps to 0; an unparsable last
				// play time leaves the elapsed time at 0.
				time_elapsed = Mathf.Max(0.0f, (float)(System.DateTime.UtcNow - last_time).TotalSeconds);
			}

			// Ensure last_save_timestamp is cleared
			SaveLoad.set_int(GameSaveKeys.LAST_SAVE_TIMESTAMP, 0);
		}
		// For example, 3,600 s saved and 1,000 s away leave 2,600 s; 5,000 s away clamps to 0
		// rather than going negative.
		SpawnTimer.set_remaining_time(Mathf.Max(0.0f, SpawnTimer.remaining_seconds - time_elapsed));

		// Global aggregate
		float remaining_time = SpawnTimer.remaining_seconds;
		// First load: with 0 remaining, no saved key and no legacy value, the countdown starts at
		// a random point between 0 and the full interval.
		if (remaining_time == 0 && !SaveLoad.has_key(m_save_key_id.ToString()) && PlayerPrefs.GetString(m_legacy_save_key_id.ToString(), "NULL") == "NULL")
			SpawnTimer.set_remaining_time(Random.Range(0.0f, m_spawn_interval_seconds)); //add for first load
	}

	private void Update()
	{
		// Skips the whole heartbeat while backups are restoring or the puzzle feature is locked.
		if (FireflySDK.Utils.IsRestoringFromBackups || // Disable while fetching FireFly backups
			FeatureManager.get_is_feature_locked(GameFeatures.PUZZLE_CARNIVAL))
		{
			return;
		}

		item_spawn_heartbeat_listener();
	}

	private void item_spawn_heartbeat_listener()
	{
		// The pause state is worked out again every frame before the timer ticks.
		update_paused_status();

		// Counts this board's pieces that are on the field and still live, neither collected nor
		// destroyed; null entries are skipped.
		var items = s_spawner.enumerate_items_by_type(typeof(PuzzlePiece), m_cached_puzzle_board.Identifier);
		var count = 0;

		foreach (var item in items)
		{
			if (item != null)
			{
				if (item.State != ItemState.COLLECTED && item.State != ItemState.DESTROY)
				{
					count++;
				}
			}
		}


		// When every uncollected piece is already on the field, for example 3 uncollected and 3
		// live, the timer is forced complete and nothing spawns; otherwise a tick that finishes
		// resets the timer and spawns one piece.
		if (m_cached_puzzle_board.num_uncollected_pieces - count == 0)
		{
			SpawnTimer.force_complete();
		}
		else
		{
			if (SpawnTimer.tick())
			{
				SpawnTimer.reset_timer();
				s_puzzle_manager.spawn_item();
			}
		}
	}

	private void update_paused_status()
	{
		var has_uncollected_piece_on_board = m_cached_puzzle_board.num_uncollected_pieces > 0;
		// Paused whenever m_paused is set or the board has no uncollected piece left.
		m_spawn_timer.pause(m_paused || !has_uncollected_piece_on_board);
	}

	/// <summary>
	/// Forces the countdown done, resets it and spawns one piece at once without waiting for the
	/// heartbeat.
	/// </summary>
	public void paid_to_override_spawn_timer()
	{
		SpawnTimer.force_complete();

		// The paid piece spawns now, and the timer starts over for the next
		SpawnTimer.reset_timer();
		s_puzzle_manager.spawn_item();
	}
	#endregion Public Interface

	#region Puzzle Manager Subscription Helpers
	/// <summary>
	/// Locking the board pauses the countdown and unlocking resumes it.
	/// </summary>
	private void on_puzzle_lock_change_listener(bool is_locked)
	{
		if (is_locked)
		{
			m_spawn_timer.pause(true);
		}
		else
		{
			m_spawn_timer.pause(false);
		}
	}

	private void subscribe_puzzle_event_listeners()
	{
		m_cached_puzzle_board.on_board_completed_event += on_puzzle_board_completed_listener;
		m_cached_puzzle_board.on_puzzle_piece_collected_event += on_puzzle_piece_collected_listener;
		m_cached_puzzle_board.on_puzzle_piece_created_event += on_puzzle_piece_spawned_listener;
		m_cached_puzzle_board.on_puzzle_piece_guttered_event += on_puzzle_piece_guttered_listener;
		m_cached_puzzle_board.on_puzzle_piece_discarded_event += on_puzzle_piece_discarded_listener;
	}

	/// <summary>
	/// A completed board has nothing left to spawn, so its countdown pauses.
	/// </summary>
	private void on_puzzle_board_completed_listener(string board_id)
	{
		m_spawn_timer.pause(true);
	}

	private void on_puzzle_piece_collected_listener(string board_id, string piece_id, int coin_reward, int xp_reward, int dozer_dollar_reward, string metrics_id)
	{
	}

	private void on_puzzle_piece_spawned_listener(string board_id, string piece_id, string metrics_id)
	{
	}

	/// <summary>
	/// A guttered piece forces the timer complete rather than waiting out the rest of the interval.
	/// </summary>
	private void on_puzzle_piece_guttered_listener(string board_id, string piece_id, string metrics_id)
	{
		SpawnTimer.force_complete();
	}

	private void on_puzzle_piece_discarded_listener(string board_id, string piece_id)
	{
		// A discarded piece is handled the same way as a guttered one.
		SpawnTimer.force_complete();
	}
	#endregion Puzzle Manager Subscription Helpers
}
