/*
 * Settings of the analytics tracking: whether time in game may be tracked at the moment.
 */
using UnityEngine;

public class ApsalaConfig : MonoBehaviour
{
	public static ApsalaConfig Instance = null;

	[SerializeField] private bool m_tracking_enabled = true;

	private void Awake()
	{
		ApsalaConfig.Instance = this;

		return;
	} // Awake()

	//==========================================================================================

	/// <summary>
	/// Whether the tracker may count time now: tracking is on, the game is not paused and the
	/// tracker is active.
	/// </summary>
	public bool allow_tracking(MonoBehaviour tracker)
	{
		return m_tracking_enabled && !PauseManager.IsPaused && Time.timeScale > 0.0f && tracker.enabled;
	} // allow_tracking()
} // ApsalaConfig
