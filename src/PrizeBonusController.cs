/*
 * The prize bonus screen: the player scrolls its prize columns unless the controls are locked, and
 * the prizes shimmer while their values rotate.
 */
using UnityEngine;

public class PrizeBonusController : MonoBehaviour
{
	// Set while a tutorial holds the prize columns still.
	public bool controls_locked = false;

	[SerializeField] private PrizeBonusGameView[] m_prize_views = new PrizeBonusGameView[0];

	//==========================================================================
	// Starts the shimmer of every prize view.
	public void startShimmer()
	{
		foreach (PrizeBonusGameView prize_view in m_prize_views)
		{
			prize_view.start_shimmer();
		} // foreach

		return;
	} // startShimmer()
} // PrizeBonusController
