/*
 * Shows rewarded video ads at the places of the game that offer them, when a video is ready; a
 * video watched to its end earns the player its coins.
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

	private FlurryWrapper m_flurry_wrapper = null;
	private ItemHandler m_item_handler = null;

	//==========================================================================
	// The ad network that plays the videos and the item handler that is given the coins they earn.
	public void init(FlurryWrapper flurry_wrapper, ItemHandler item_handler)
	{
		m_flurry_wrapper = flurry_wrapper;
		m_item_handler = item_handler;
		m_flurry_wrapper.init(item_handler, null);
		FlurryWrapper.on_coins_earned_event += this.coins_earned_listener;
		m_is_video_ready = FlurryAds.is_ad_ready(FlurryWrapperCallbackHandler.AD_VIDEO_REWARD);

		return;
	} // init()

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
		m_flurry_wrapper.fetch_ad();

		return true;
	} // try_show_video()

	//==========================================================================
	// A video watched to its end: its coins go to the player, and the next video is looked for.
	private void coins_earned_listener(int coins)
	{
		m_item_handler.add_coin_to_player(ItemStorage.coins_to_cents(coins), "VideoAd");
		m_is_video_ready = FlurryAds.is_ad_ready(FlurryWrapperCallbackHandler.AD_VIDEO_REWARD);

		return;
	} // coins_earned_listener()
} // VideoAdSystem
