/*
 * Shows rewarded video ads at the places of the game that offer them, when a video is ready.
 */
using UnityEngine;

public class VideoAdSystem : MonoBehaviour
{
	// The places of the game that show a video.
	public enum AdPlaceId
	{
		OUT_OF_COINS,
	} // AdPlaceId

	// Set by the ad network code when a video has loaded.
	public bool m_is_video_ready = false;

	public event System.Action<AdPlaceId> on_video_shown_event = delegate {};

	//==========================================================================
	// Shows the ready video for the place; false when none is ready.
	public bool try_show_video(AdPlaceId place_id)
	{
		if (!m_is_video_ready)
		{
			return false;
		} // if

		m_is_video_ready = false;
		on_video_shown_event(place_id);

		return true;
	} // try_show_video()
} // VideoAdSystem
