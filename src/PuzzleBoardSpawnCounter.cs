using UnityEngine;

[RequireComponent(typeof(PuzzleBoard))]
public class PuzzleBoardSpawnCounter : MonoBehaviour
{
	private const string SPAWN_COUNTER_SAVE_KEY_SUFFIX = "_spawn_counter";

	[SerializeField] private int m_spawn_rate_modifier = 0;
	// A private variable for holding the current prize spawn progress
	private int m_spawn_counter = 0;

	private PuzzleBoard m_puzzle_board;

	private static BonusSystem s_bonus_system = null;

	private bool m_loaded = false;

	public static void init(BonusSystem bonus_system)
	{
		s_bonus_system = bonus_system;
	}

	private void Awake()
	{
		validity_checks();

		m_puzzle_board = GetComponent<PuzzleBoard>();
		CoinDropSystem.coin_drop_event += coin_drop_listener;
		EventManager.get_global_event_delegate_list().on_application_pause_event += save_listener;
	}

	private void OnDestroy()
	{
		CoinDropSystem.coin_drop_event -= coin_drop_listener;
		EventManager.get_global_event_delegate_list().on_application_pause_event -= save_listener;
	}

	// Each coin dropped brings the board's next piece one drop nearer; at the end of the count the piece spawns
	// and a new count starts.
	private void coin_drop_listener()
	{
		if (!m_loaded)
		{
			load();
		}

		--m_spawn_counter;

		if (m_spawn_counter <= 0)
		{
			PuzzleManager.instance.spawn_item();
			reset_spawn_counter();
		}

		save();
	}

	// The drops until the next piece: the puzzle's spawn rate, and a random count between the free and the
	// guaranteed prize thresholds, each raised by the bonus system's puzzle count.
	private void reset_spawn_counter()
	{
		var puzzle_counter_rate_modifier =	s_bonus_system.get_puzzle_count();
		var spawn_rate_factor =				GameUtilsShared.get_prize_rate_modifier(GameUtilsShared.PrizeId.PUZZLE) + puzzle_counter_rate_modifier;
		var spawn_rate_min =				GameUtilsShared.get_free_prize_min(GameUtilsShared.PrizeId.PUZZLE) + puzzle_counter_rate_modifier;
		var spawn_rate_max =				GameUtilsShared.get_guaranteed_prize(GameUtilsShared.PrizeId.PUZZLE) + puzzle_counter_rate_modifier;

		m_spawn_counter = spawn_rate_factor + MathHelper.get_random_int(spawn_rate_min, spawn_rate_max) + m_spawn_rate_modifier;
	}

	[System.Diagnostics.Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
	}

	public void load()
	{
		string key_id = m_puzzle_board.Identifier + SPAWN_COUNTER_SAVE_KEY_SUFFIX;
		m_spawn_counter = SaveLoad.get_int(key_id);
		m_loaded = true;

		if (m_spawn_counter <= 0)
		{
			reset_spawn_counter();
		}
	}

	public void save()
	{
		string key_id = m_puzzle_board.Identifier + SPAWN_COUNTER_SAVE_KEY_SUFFIX;
		SaveLoad.set_int(key_id, m_spawn_counter);
	}

	// Debug: one step more towards the next spawn.
	public void increment_debug()
	{
		m_spawn_counter++;
		save();
	}

	private void save_listener(bool start_new_session_on_next_resume)
	{
		save();
	}

	public void patch_legacy_spawn_counter()
	{
		SaveLoad.set_int("Tutorial_Completed", 1);

		if (FeatureManager.get_is_feature_unlocked(GameFeatures.TUTORIAL_RIDE))
		{
			// Patching save data because I'm going to start using non-identifier keys for the spawn counters
			var legacy_spawn_counter =						SaveLoad.get_int(GameSaveKeys.PUZZLE_SPAWN_SAVE_KEYS[m_puzzle_board.Identifier]);
			var legacy_time_define =						GameUtilsShared.get_prize_rate_modifier(GameUtilsShared.PrizeId.PUZZLE);
			var legacy_free_prize_threshold =				GameUtilsShared.get_free_prize_min(GameUtilsShared.PrizeId.PUZZLE);
			var legacy_guaranteed_prize_threshold =			GameUtilsShared.get_guaranteed_prize(GameUtilsShared.PrizeId.PUZZLE);

			var legacy_puzzle_counter_rate_modifier =		s_bonus_system.get_puzzle_count();
			var legacy_spawn_rate_factor =					legacy_time_define + legacy_puzzle_counter_rate_modifier;
			var legacy_spawn_rate_min =						legacy_free_prize_threshold + legacy_puzzle_counter_rate_modifier;
			var legacy_spawn_rate_max =						legacy_guaranteed_prize_threshold + legacy_puzzle_counter_rate_modifier;

			var legacy_randomized_spawn_counter =			MathHelper.get_random_int(legacy_spawn_rate_min, legacy_spawn_rate_max) + legacy_spawn_counter;

			var puzzle_pieces_remaining =					m_puzzle_board.num_uncollected_pieces;
			var num_piece_remaining_factor = 				GameUtilsShared.get_flag_float(GameFlags.P_NUM_POPUP_POINT);
			m_spawn_rate_modifier =							(int)(-(num_piece_remaining_factor * puzzle_pieces_remaining));

			var new_spawn_counter = legacy_spawn_rate_factor + legacy_randomized_spawn_counter + m_spawn_rate_modifier;
			m_spawn_counter = new_spawn_counter;

			// Patch the save data so that we don't re-run this block, this needs to go in the save, but we don't want it in
			// a re-used header like PUZZLE_SPAWN_SAVE_KEYS, so hard coding here.
			SaveLoad.set_bool("PatchedLegacyPuzzleComponentValues", true);
		}
	}
}
