/*
 * PuzzleManager: the puzzle feature. It holds the puzzle boards by identifier and the board on show,
 * switches between boards, spawns puzzle piece items for the board on show, rebuilds saved puzzle items,
 * and is activated or deactivated as a whole. The static fields hold the puzzle save state that the item
 * storage patches and reads (puzzle spaces, stage number, space to group ids, the bonus spot area).
 */
using System.Collections.Generic;
using UnityEngine;

public class PuzzleManager : MonoBehaviour
{
	private const int NUM_PUZZLE_SPACES = 9;

	public static PuzzleManager instance = null;

	public static Bounds spot_hit = new Bounds();
	public static Dictionary<string, string> puzzle_space_id_group_id = new Dictionary<string, string>();
	public static bool all_puzzle_board_textures_applied = false;
	public static int puzzle_stage_no = 1;
	public static string[] space_from_save = new string[NUM_PUZZLE_SPACES];

	public List<string> _collected_this_run = new List<string>();

	[SerializeField] private PuzzleBoard[] m_puzzle_boards = new PuzzleBoard[0];
	[SerializeField] private string m_main_board_identifier = "";
	[SerializeField] private GameObject m_puzzle_item_prefab = null;
	[SerializeField] private Transform m_item_spawn_transform = null;
	[SerializeField] private FeatureUnlockWithDozerDollars m_feature_to_unlock_with_dozer_dollars = null;

	private Dictionary<string, PuzzleBoard> m_puzzle_board_dictionary = new Dictionary<string, PuzzleBoard>();
	private string m_current_board_identifier = "";
	private bool m_is_active = false;

	public PuzzleBoard[] Boards
	{
		get { return this.m_puzzle_boards; }
	}

	public bool Unlocked
	{
		get { return FeatureManager.get_is_feature_unlocked(GameFeatures.PUZZLE_CARNIVAL); }
	}

	//==========================================================================
	private void Awake()
	{
		PuzzleManager.instance = this;

		foreach (PuzzleBoard board in this.m_puzzle_boards)
		{
			this.m_puzzle_board_dictionary[board.Identifier] = board;

			// The board of each piece, by which a piece on the saved board is made again
			foreach (PuzzlePiece piece in board.Pieces)
			{
				PuzzleManager.puzzle_space_id_group_id[piece.identifier] = board.Identifier;
			} // foreach
		} // foreach

		this.m_current_board_identifier = this.m_main_board_identifier;

		return;
	} // Awake()

	//==========================================================================
	public void activate()
	{
		this.m_is_active = true;
		this.gameObject.SetActive(true);

		foreach (PuzzleBoard board in this.m_puzzle_boards)
		{
			board.init();
			board.load();

			// A piece back on the board from the save is out on the playfield already
			foreach (PuzzlePiece piece in board.Pieces)
			{
				piece.assigned = this._collected_this_run.Contains(piece.identifier);
			} // foreach
		} // foreach

		// The main board's lock is the puzzle carnival's, which its prerequisites open
		PuzzleBoard main_board;
		FeatureLock carnival_lock = this.get_puzzle_board(this.m_main_board_identifier, out main_board) ? main_board.GetComponent<FeatureLock>() : null;
		if (carnival_lock != null)
		{
			carnival_lock.on_feature_lock_change_event += this.carnival_lock_change_listener;
			FeatureManager.set_is_feature_unlocked(GameFeatures.PUZZLE_CARNIVAL, carnival_lock.IsLocked == false);
		} // if

		ItemCollector.instance.on_item_collected_event += this.item_collected_listener;
		ItemCollector.instance.on_item_guttered_event += this.item_guttered_listener;

		this.switch_to_board(this.m_current_board_identifier);

		return;
	} // activate()

	//==========================================================================
	private void carnival_lock_change_listener(bool is_locked)
	{
		FeatureManager.set_is_feature_unlocked(GameFeatures.PUZZLE_CARNIVAL, is_locked == false);

		return;
	} // carnival_lock_change_listener()

	//==========================================================================
	// A puzzle piece that reached the tray fills its place on its board, and leaves the playfield.
	private void item_collected_listener(ItemCollectable item)
	{
		PuzzleBoard board;
		if (item is ItemCollectablePuzzle && this.get_puzzle_board(item.GroupId, out board))
		{
			board.collect_item(item);
			Destroy(item.gameObject);
		} // if

		return;
	} // item_collected_listener()

	//==========================================================================
	// A puzzle piece lost in a gutter goes back to its board, to be spawned again.
	private void item_guttered_listener(ItemCollectable item)
	{
		PuzzleBoard board;
		if (item is ItemCollectablePuzzle && this.get_puzzle_board(item.GroupId, out board))
		{
			board.gutter_item(item);
			Destroy(item.gameObject);
		} // if

		return;
	} // item_guttered_listener()

	//==========================================================================
	public void Deactivate()
	{
		this.m_is_active = false;
		this.gameObject.SetActive(false);

		return;
	} // Deactivate()

	//==========================================================================
	public bool get_puzzle_board(string board_identifier, out PuzzleBoard board)
	{
		return this.m_puzzle_board_dictionary.TryGetValue(board_identifier, out board);
	} // get_puzzle_board()

	//==========================================================================
	public void switch_to_board(string board_identifier)
	{
		this.m_current_board_identifier = board_identifier;

		foreach (PuzzleBoard board in this.m_puzzle_boards)
		{
			board.gameObject.SetActive(board.Identifier == board_identifier);
			if (board.PuzzleUI != null)
			{
				board.PuzzleUI.gameObject.SetActive(board.Identifier == board_identifier);
			} // if
		} // foreach

		return;
	} // switch_to_board()

	//==========================================================================
	public void switch_to_main_puzzle_board_with_fade()
	{
		this.switch_to_board(this.m_main_board_identifier);

		return;
	} // switch_to_main_puzzle_board_with_fade()

	//==========================================================================
	public FeatureUnlockWithDozerDollars FeatureToUnlockWithDozerDollars()
	{
		return this.m_feature_to_unlock_with_dozer_dollars;
	} // FeatureToUnlockWithDozerDollars()

	//==========================================================================
	// Spawns an item for the next piece of the board on show that is neither collected nor already out on the
	// playfield. Returns null when the puzzle is inactive or every piece is taken.
	public ItemCollectable spawn_item()
	{
		PuzzleBoard board;
		if (this.m_is_active == false || this.get_puzzle_board(this.m_current_board_identifier, out board) == false)
		{
			return null;
		} // if

		foreach (PuzzlePiece piece in board.Pieces)
		{
			if (piece.collected == false && piece.assigned == false)
			{
				GameObject item_object = (GameObject)Instantiate(this.m_puzzle_item_prefab, this.m_item_spawn_transform.position, this.m_item_spawn_transform.rotation);
				ItemCollectable item = item_object.GetComponent<ItemCollectable>();
				item.GroupId = board.Identifier;
				item.ItemId = piece.identifier;

				piece.assigned = true;
				ItemStorage.instance.add_item_collectable(item);

				return item;
			} // if
		} // foreach

		return null;
	} // spawn_item()

	//==========================================================================
	// Rebuilds a saved puzzle item: the collectable of the saved object, or a new one from the item prefab.
	public static ItemCollectable create(string item_id, Saveable saveable)
	{
		ItemCollectable item = (saveable != null) ? saveable.GetComponent<ItemCollectable>() : null;

		if (item == null)
		{
			GameObject item_object = (GameObject)Instantiate(PuzzleManager.instance.m_puzzle_item_prefab);
			item = item_object.GetComponent<ItemCollectable>();
		} // if

		item.ItemId = item_id;

		string group_id;
		if (PuzzleManager.puzzle_space_id_group_id.TryGetValue(item_id, out group_id))
		{
			item.GroupId = group_id;
		} // if

		return item;
	} // create()
} // PuzzleManager
