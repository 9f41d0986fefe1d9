/*
 * Prerequisite that is met once any listed puzzle board reports completion; the unlock check
 * itself runs when the session manager's post-init event fires.
 */
using UnityEngine;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public class FeaturePrerequisitePuzzleSolved : FeaturePrerequisite
{
	[SerializeField] PuzzleBoard[] m_puzzle_boards;

	private void Awake()
	{
		validity_checks();
	}

	[Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
		Debug.Assert((m_puzzle_boards != null) && (m_puzzle_boards.Length > 0), "M_COND: m_puzzle_boards is empty", this);
	}

	private void on_post_init_listener()
	{
		FeaturePrerequisite.unlock_feature_if_all_prerequisites_met(gameObject);
	}

	protected override void init()
	{
		CoinDozerSessionManager.on_post_init_event += on_post_init_listener;
		PuzzleBoard.add_on_puzzle_completed_event(on_puzzle_completed_event_listener);
	}

	private void on_puzzle_completed_event_listener(string board_name)
	{
		foreach (PuzzleBoard puzzle_board in m_puzzle_boards)
		{
			// Board names are compared with ordinal, case-sensitive string equality, and the first
			// match stops listening, so later completions are ignored.
			if (puzzle_board.BoardName.Equals(board_name))
			{
				PuzzleBoard.remove_on_puzzle_completed_event(on_puzzle_completed_event_listener);
				// Setting IsMet does not unlock anything here; the unlock check runs on post-init.
				IsMet = true;
				break;
			}
		}
	}
}
