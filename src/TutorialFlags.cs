/*
 * Flags the tutorials set for other parts of the game: the reels animate statically, the command
 * center hub shows, the tutorial tips hide.
 */
using UnityEngine;

public static class SlotReelManager
{
	// Set while the reels must play their static animation.
	public static bool forceStaticAnimation = false;
} // SlotReelManager

public static class TutorialEvents
{
	// Set once the tutorial tips no longer show.
	public static bool hideTutTips = false;
} // TutorialEvents

public class CommandCenterFTUE : MonoBehaviour
{
	public static CommandCenterFTUE Instance = null;

	[SerializeField] private GameObject m_hub;

	public bool showHub
	{
		get { return m_hub.activeSelf; }
		set { m_hub.SetActive(value); }
	} // showHub

	//==========================================================================
	private void Awake()
	{
		CommandCenterFTUE.Instance = this;

		return;
	} // Awake()
} // CommandCenterFTUE
