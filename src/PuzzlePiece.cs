/*
 * PuzzlePiece: one piece of a puzzle board. It knows its board, its identifier (and the legacy saved id),
 * whether it has been collected, whether a copy of it is out on the playfield (assigned), whether it is a
 * heavy (multi) piece, and the reward it gives. load_on_evaluate reads its collected state from the save, save
 * writes it.
 */
using UnityEngine;

public class PuzzlePiece : MonoBehaviour
{
	private const string COLLECTED_SAVE_KEY_SUFFIX = ".collected";

	public string identifier = "";
	public int saved_id = -1;
	public bool collected = false;
	public bool assigned = false;

	[SerializeField] private string m_board_identifier = "";
	[SerializeField] private bool m_is_heavy_piece = false;
	[SerializeField] private int m_reward = 0;

	public bool IsCollected
	{
		get { return this.collected; }
	}

	public bool IsHeavyPiece
	{
		get { return this.m_is_heavy_piece; }
	}

	public string Board
	{
		get { return this.m_board_identifier; }
	}

	public int Reward
	{
		get { return this.m_reward; }
	}

	//==========================================================================
	public void load_on_evaluate()
	{
		string save_key = this.m_board_identifier + "." + this.identifier + COLLECTED_SAVE_KEY_SUFFIX;

		this.collected = PlayerPrefs.GetInt(save_key, this.collected ? 1 : 0) == 1;

		return;
	} // load_on_evaluate()

	//==========================================================================
	// Writes the collected state under the key load_on_evaluate reads it from.
	public void save()
	{
		string save_key = this.m_board_identifier + "." + this.identifier + COLLECTED_SAVE_KEY_SUFFIX;

		PlayerPrefs.SetInt(save_key, this.collected ? 1 : 0);

		return;
	} // save()
} // PuzzlePiece
