/*
 * Drives rewarded video and offer wall ads through the FlurryWrapperCallbackHandler on the same
 * object, tracking whether a video fetch is outstanding. fetch_ad starts a fetch unless one is
 * pending. The space handlers tell the offer wall manager what loaded, fall back to the item
 * handler's video when a video can't be fetched or shown, and fetch again. Opening an ad clears
 * the pending flag and raises on_ad_opened_event; a finished video raises on_coins_earned_event
 * with a fixed coin count.
 */
using System.Collections.Generic;
using UnityEngine;

public class FlurryWrapper : Singleton<FlurryWrapper> {
	private const int COINS_PER_VIDEO_AD = 6;

	private OfferWallManager m_offerwall_manager;
	private ItemHandler m_item_handler;
	/// <summary>
	/// True from show_ad until the ad opens or the fetch or render fails; fetch_ad won't start
	/// another fetch while it is set.
	/// </summary>
	private bool m_is_fetching_ad;

	private static bool s_is_initialized = false;
	public static event System.Action on_ad_opened_event;
	public static event System.Action<int> on_coins_earned_event;

	public void init(ItemHandler item_handler, OfferWallManager offerwall_manager) {
		m_item_handler = item_handler;
		m_offerwall_manager = offerwall_manager;
	}

	private void ad_available_for_space_handler(string ad_space) {
		Debug.Log("FlurryWrapper.ad_available_for_space_handler(): " + ad_space);

		// An offer wall being ready also triggers a fetch of a rewarded video next.
		if ((m_offerwall_manager != null) && ad_space.Equals(FlurryWrapperCallbackHandler.AD_OFFERWALL)) {
			m_offerwall_manager.offerwall_ad_loaded(true);
			GetComponent<FlurryWrapperCallbackHandler>().fetch_ad(FlurryWrapperCallbackHandler.AD_VIDEO_REWARD);
		}
	}

	private void ad_not_available_for_space_handler(string ad_space) {
		Debug.Log("FlurryWrapper.ad_not_available_for_space_handler(): " + ad_space);

		if ((m_offerwall_manager != null) && ad_space.Equals(FlurryWrapperCallbackHandler.AD_OFFERWALL)) {
			m_offerwall_manager.offerwall_ad_loaded(false);
		}

		// Refetches whichever space came up empty, whether it is the offer wall or not.
		GetComponent<FlurryWrapperCallbackHandler>().fetch_ad(ad_space);
	}

	private void space_did_receive_ad_handler(string ad_space) {
		Debug.Log("FlurryWrapper.space_did_receive_ad_handler(): " + ad_space);

		if ((m_offerwall_manager != null) && ad_space.Equals(FlurryWrapperCallbackHandler.AD_OFFERWALL)) {
			m_offerwall_manager.offerwall_ad_loaded(true);
			GetComponent<FlurryWrapperCallbackHandler>().fetch_ad(FlurryWrapperCallbackHandler.AD_VIDEO_REWARD);
		}
	}

	private void space_did_fail_to_receive_ad_handler(string ad_space) {
		Debug.Log("FlurryWrapper.space_did_fail_to_receive_ad_handler(): " + ad_space);

		// Only a video fetch this class started falls back: the item handler plays its own video
		// and a new fetch begins.
		if ((m_item_handler != null) && m_is_fetching_ad && ad_space.Equals(FlurryWrapperCallbackHandler.AD_VIDEO_REWARD)) {
			m_item_handler.play_fallback_video_ad();
			m_is_fetching_ad = false;
			GetComponent<FlurryWrapperCallbackHandler>().fetch_ad(FlurryWrapperCallbackHandler.AD_VIDEO_REWARD);
		}
	}

	private void space_did_fail_to_render_handler(string ad_space) {
		Debug.Log("FlurryWrapper.space_did_fail_to_render_handler(): " + ad_space);

		if (m_is_fetching_ad && ad_space.Equals(FlurryWrapperCallbackHandler.AD_VIDEO_REWARD)) {
			on_ad_display_failure();
		}
	}

	private void on_ad_opened_handler(string ad_space) {
		Flurry.log_event(Flurry.EVENT_TYPE_AD_WATCHED);
		m_is_fetching_ad = false;

		if (on_ad_opened_event != null) {
			on_ad_opened_event();
		}
	}

	private void on_video_completed_handler(string ad_space) {
		if (on_coins_earned_event != null) {
			on_coins_earned_event(COINS_PER_VIDEO_AD);
		}
	}

	public void fetch_ad(bool simulate_offerwall_fallback = false) {
		// The flag forces a new fetch even while one is already pending.
		if (!m_is_fetching_ad || simulate_offerwall_fallback) {
			GetComponent<FlurryWrapperCallbackHandler>().set_open_ad_delay(0.5f);

			show_ad();

			return;
		}
	}

	// Records an analytics event with its parameters; a timed event is marked as such.
	public void logEvent(string event_name, bool is_timed, Dictionary<string, string> parameters) {
		Analytics events = new Analytics();

		events.setEvent(event_name);

		if (is_timed) {
			events.setParameter("timed", "true");
		}

		foreach (KeyValuePair<string, string> parameter in parameters) {
			events.setParameter(parameter.Key, parameter.Value);
		}

		events.save();
	}

	private void show_ad() {
		// Exactly one of the two collaborators must be set; the XOR fails with both or neither.
		Debug.Assert((m_offerwall_manager == null) ^ (m_item_handler == null));
		m_is_fetching_ad = true;
		GetComponent<FlurryWrapperCallbackHandler>().fetch_ad(FlurryWrapperCallbackHandler.AD_VIDEO_REWARD);
	}

	private void on_ad_display_failure() {
		Debug.Assert((m_offerwall_manager == null) ^ (m_item_handler == null));

		// With only an offer wall manager set, a failure just clears the flag.
		if (m_item_handler != null) {
			m_item_handler.play_fallback_video_ad();
		}

		m_is_fetching_ad = false;
	}
}
