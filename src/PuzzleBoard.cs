using UnityEngine;
using System.Collections.Generic;
using EZData;

// NOTE: This script is for a puzzle board. One board is a full puzzle. Inspector values like puzzle_board_id should be unique.
public partial class PuzzleBoard : MonoBehaviour
{
	private const int DEFAULT_LEGACY_ID = -1;

	[SerializeField] private int m_puzzle_board_id = DEFAULT_LEGACY_ID;
	[SerializeField] private string m_identifier = "asdf";
	[SerializeField] private string m_display_name = "Stub";
	[SerializeField] private string m_metrics_id = "xxx";
	[SerializeField] private bool m_spawns_random_piece = false;
	[SerializeField] public PuzzleUnlockCallback[] m_unlock_callbacks = new PuzzleUnlockCallback[0];
	[SerializeField] private PuzzlePiece[] m_puzzle_pieces = new PuzzlePiece[0];
	[SerializeField] private ResourceManager.ResourceId m_ui_resource = ResourceManager.ResourceId.Invalid;
	[SerializeField] private AdSystem.InternalAdType m_internal_ad_type = AdSystem.InternalAdType.GET_MORE_PUZZLE_PIECES;

	private Dictionary<string, int> m_puzzle_piece_index_dictionary = new Dictionary<string, int>();
	private Dictionary<int, string> m_legacy_id_identifier_dictionary = new Dictionary<int, string>();

	private FeatureLock m_feature_lock;
	[SerializeField] private bool m_show_locked_dialog_reward_info = false;
	[SerializeField] private PuzzleBoardUI m_puzzle_ui = null;

	private bool m_awake_has_run = false;

	private SmartValue<string> m_display_name_out;
	private SmartValue<bool> m_is_complete;
	private SmartValue<int> m_percent_complete;

	public delegate void OnPuzzlePieceCollectedDelegate(string puzzle_board_id, string puzzle_piece_id, int coin_reward, int xp_reward, int dozer_dollar_reward, string metrics_id);
	public event OnPuzzlePieceCollectedDelegate on_puzzle_piece_collected_event;
	public event System.Action<string, string, string> on_puzzle_piece_guttered_event;
	public event System.Action<string, string> on_puzzle_piece_discarded_event;
	public event System.Action<string> on_board_completed_event;
	public event System.Action<string, string, string> on_puzzle_piece_created_event;
	public event System.Action<string, string, string> on_multi_puzzle_piece_created_event;

	private bool m_loaded;

	private static event System.Action<string> s_on_puzzle_completed_event;

	public string Identifier
	{
		get { return m_identifier; }
	}

	public string BoardName
	{
		get { return m_display_name; }
	}

	public PuzzlePiece[] Pieces
	{
		get { return m_puzzle_pieces; }
	}

	public bool IsUnlocked
	{
		get { return m_feature_lock == null || !m_feature_lock.IsLocked; }
	}

	public bool IsDozerDollarUnlocked
	{
		get { return GetComponent<FeatureUnlockWithDozerDollars>() != null; }
	}

	public PuzzleBoardUI PuzzleUI
	{
		get { return m_puzzle_ui; }
	}

	public int num_uncollected_pieces
	{
		get
		{
			int num_uncollected = 0;

			for (int i = 0; i < m_puzzle_pieces.Length; ++i)
			{
				if (!m_puzzle_pieces[i].collected)
				{
					++num_uncollected;
				}
			}

			return num_uncollected;
		}
	}

	private void Awake()
	{
		validity_checks();
	}

	[System.Diagnostics.Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
	}

	#region Init, Events, and Updates
	public virtual void init()
	{
		build_legacy_id_identifier_dictionary();
		build_puzzle_piece_index_dictionary();
		m_feature_lock = GetComponent<FeatureLock>();

		m_display_name_out = new SmartValue<string>(m_identifier + "_display_name", m_display_name);
		m_is_complete = new SmartValue<bool>(m_identifier + "_is_complete", false);
		m_percent_complete = new SmartValue<int>(m_identifier + "_percent_complete", 0);
	}

	public static void add_on_puzzle_completed_event(System.Action<string> listener)
	{
		s_on_puzzle_completed_event += listener;
	}

	public static void remove_on_puzzle_completed_event(System.Action<string> listener)
	{
		s_on_puzzle_completed_event -= listener;
	}

	private void update_percent_complete()
	{
		int num_uncollected_pieces = 0;

		for (int i = 0; i < m_puzzle_pieces.Length; ++i)
		{
			if (!m_puzzle_pieces[i].collected)
			{
				++num_uncollected_pieces;
			}
		}

		bool was_complete = m_is_complete.Value;

		m_percent_complete.Value = (m_puzzle_pieces.Length - num_uncollected_pieces) * 100 / m_puzzle_pieces.Length; 
		m_is_complete.Value = m_percent_complete.Value == 100;

		// The board's last piece: the board is complete
		if (m_loaded && !was_complete && m_is_complete.Value)
		{
			if (on_board_completed_event != null)
			{
				on_board_completed_event(m_identifier);
			}

			if (s_on_puzzle_completed_event != null)
			{
				s_on_puzzle_completed_event(m_display_name);
			}
		}
	}
	#endregion Init, Events, and Updates

	#region Public Interface
	public void collect_item(ItemCollectable item)
	{
		int piece_index = -1;

		if (m_puzzle_piece_index_dictionary.ContainsKey(item.Identifier))
		{
			piece_index = m_puzzle_piece_index_dictionary[item.Identifier];
		}
		else if (m_legacy_id_identifier_dictionary.ContainsKey(item.saved_id))
		{
			// In the case a piece is in the world and collected by the player, then the puzzle moves to another board,
			// saved_id will be correct, however identifier will be based on the identifier that the piece had when it
			// was spawned. These two can be out of sync. We should prefer identifier, but fall back to saved_id when
			// identifier doesn't return anything. NOTE: If this is hit, the key in the Dictionary<int, string> serves
			// no purpose.
			var id = m_legacy_id_identifier_dictionary[item.saved_id];

			if (m_puzzle_piece_index_dictionary.ContainsKey(id))
			{
				piece_index = m_puzzle_piece_index_dictionary[id];
			}
		}

		if (piece_index == -1)
		{
			Debug.LogError("Couldn't find a piece for " + item.Identifier);
		}
		else
		{
			m_puzzle_pieces[piece_index].collected = true;
			m_puzzle_pieces[piece_index].assigned = false;
			
			if (on_puzzle_piece_collected_event != null)
			{
				on_puzzle_piece_collected_event(m_identifier, item.Identifier, item.value_coins, item.value_xp, item.value_dozer_dollars, item.Metrics_ID);
			}
		}

		save();
		update_percent_complete();
	}

	public void gutter_item(ItemCollectable item)
	{
		int piece_index = -1;

		if (m_puzzle_piece_index_dictionary.ContainsKey(item.Identifier))
		{
			piece_index = m_puzzle_piece_index_dictionary[item.Identifier];
		}
		else if (m_legacy_id_identifier_dictionary.ContainsKey(item.saved_id))
		{
			// In the case a piece is in the world and collected by the player, then the puzzle moves to another board,
			// saved_id will be correct, however identifier will be based on the identifier that the piece had when it
			// was spawned. These two can be out of sync. We should prefer identifier, but fall back to saved_id when
			// identifier doesn't return anything. NOTE: If this is hit, the key in the Dictionary<int, string> serves
			// no purpose.
			var id = m_legacy_id_identifier_dictionary[item.saved_id];

			if (m_puzzle_piece_index_dictionary.ContainsKey(id))
			{
				piece_index = m_puzzle_piece_index_dictionary[id];
			}
		}

		if (piece_index == -1)
		{
			Debug.LogError("Couldn't find a piece for " + item.Identifier);
		}
		else
		{
			m_puzzle_pieces[piece_index].assigned = false;
			
			if (on_puzzle_piece_guttered_event != null)
			{
				on_puzzle_piece_guttered_event(m_identifier, item.Identifier, item.Metrics_ID);
			}
		}

		save();
	}

	public void discard_item(ItemCollectable item)
	{
		int piece_index = -1;

		if (m_puzzle_piece_index_dictionary.ContainsKey(item.Identifier))
		{
			piece_index = m_puzzle_piece_index_dictionary[item.Identifier];
		}
		else if (m_legacy_id_identifier_dictionary.ContainsKey(item.saved_id))
		{
			// In the case a piece is in the world and collected by the player, then the puzzle moves to another board,
			// saved_id will be correct, however identifier will be based on the identifier that the piece had when it
			// was spawned. These two can be out of sync. We should prefer identifier, but fall back to saved_id when
			// identifier doesn't return anything. NOTE: If this is hit, the key in the Dictionary<int, string> serves
			// no purpose.
			var id = m_legacy_id_identifier_dictionary[item.saved_id];

			if (m_puzzle_piece_index_dictionary.ContainsKey(id))
			{
				piece_index = m_puzzle_piece_index_dictionary[id];
			}
		}

		if (piece_index == -1)
		{
			Debug.LogError("Couldn't find a piece for " + item.Identifier);
		}
		else
		{
			m_puzzle_pieces[piece_index].assigned = false;
			
			if (on_puzzle_piece_discarded_event != null)
			{
				on_puzzle_piece_discarded_event(m_identifier, item.Identifier);
			}
		}

		save();
	}

	public bool get_puzzle_piece(string piece_identifier, out PuzzlePiece piece)
	{
		int piece_index;

		if (m_puzzle_piece_index_dictionary.TryGetValue(piece_identifier, out piece_index))
		{
			piece = m_puzzle_pieces[piece_index];
			return true;
		}

		piece = null;
		return false;
	}

	public PuzzlePiece get_multi_puzzle_piece()
	{
		for (int i = 0; i < m_puzzle_pieces.Length; ++i)
		{
			if (m_puzzle_pieces[i].IsHeavyPiece)
			{
				return m_puzzle_pieces[i];
			}
		}

		return null;
	}
	#endregion Public Interface

	#region Load and Save
	public void load()
	{
		for (int i = 0; i < m_puzzle_pieces.Length; ++i)
		{
			m_puzzle_pieces[i].load_on_evaluate();
		}

		if (m_feature_lock != null)
		{
			m_feature_lock.load();
		}

		update_percent_complete();
		m_loaded = true;
	}

	public void save()
	{
		for (int i = 0; i < m_puzzle_pieces.Length; ++i)
		{
			m_puzzle_pieces[i].save();
		}
	}
	#endregion Load and Save

	#region Private Helpers
	private void build_puzzle_piece_index_dictionary()
	{
		for (int i = 0; i < m_puzzle_pieces.Length; ++i)
		{
			m_puzzle_piece_index_dictionary.Add(m_puzzle_pieces[i].identifier, i);
		}
	}

	private void build_legacy_id_identifier_dictionary()
	{
		for (int i = 0; i < m_puzzle_pieces.Length; ++i)
		{
			m_legacy_id_identifier_dictionary.Add(m_puzzle_pieces[i].saved_id, m_puzzle_pieces[i].identifier);
		}
	}
	#endregion Private Helpers
}
