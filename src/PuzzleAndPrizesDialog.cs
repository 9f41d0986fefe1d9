/*
 * The puzzles-and-prizes dialog: the points it needs before a puzzle check, whether a puzzle check
 * can be made now, and what happens when it closes.
 */
using UnityEngine;

// The puzzles-and-prizes feature.
public static class PuzzleAndPrizes
{
	public const string NAME = "PuzzleAndPrizes";
} // PuzzleAndPrizes

public class PuzzleAndPrizesDialog : MonoBehaviour
{
	[SerializeField] private uint m_points_required;

	// Called when the dialog closes.
	public System.Action m_close_callback = null;

	// Answers whether a puzzle check can be made now.
	public System.Func<bool> IsPuzzleCheckAvailable = null;

	public uint PointsRequired
	{
		get { return m_points_required; }
	} // PointsRequired

	//==========================================================================
	private void OnDestroy()
	{
		if (m_close_callback != null)
		{
			m_close_callback();
		} // if

		return;
	} // OnDestroy()
} // PuzzleAndPrizesDialog
