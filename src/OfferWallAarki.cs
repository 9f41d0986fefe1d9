/*
 * Adapts the static events of PlatformAarkiWrapper to the IOfferWall interface driven by
 * OfferWallManager. register_callbacks subscribes the three wrapper events and enables point
 * queries, and unregister_callbacks reverses both. The balance is a static int saved to and
 * restored from player prefs under AARKI_BALANCE_SAVE_KEY. Retrieved balances are forwarded
 * through on_points_received_event tagged AARKI, and a failed fetch issues a new query at once.
 */
using System;
using UnityEngine;

public class OfferWallAarki : IOfferWall
{
	private const string AARKI_BALANCE_SAVE_KEY = "AARKI_BALANCE";

	// Analytics Variables
	private static string s_aarki_placement_id = null;

	// Active Variables
	private bool m_enabled = false;  // set by the provider selection process in game; controls whether setup code will run.

	// Static Hooks
	// READ ONLY
	private static int s_aarki_balance = 0;

	// Aarki Balance Accumulator
    public event Action <int, OfferWallProviders> on_points_received_event = delegate { }; // parameters: aarki balance

	/// <summary>
	/// Both events start with an empty delegate, so they can be raised without a null check.
	/// </summary>
	public event Action on_offerwall_closed_event = delegate { };

	OfferWallProviders IOfferWall.get_provider() {
		return OfferWallProviders.Aarki;
	}

	void IOfferWall.shutdown() {
		// Do nothing.
	}

	void IOfferWall.restore_point_data() {
		// Missing prefs data restores a balance of 0.
		OfferWallAarki.s_aarki_balance = SlotsPlayer.instance.prefs.GetInt(AARKI_BALANCE_SAVE_KEY, 0);
	}

	void IOfferWall.save_point_data() {
		SlotsPlayer.instance.prefs.SetInt(AARKI_BALANCE_SAVE_KEY, OfferWallAarki.s_aarki_balance);
	}

	void IOfferWall.action_complete(string action_id) {
	}

	void IOfferWall.initialize(AdvertisingConfiguration config) {
		// Do nothing.
	}
	
	void IOfferWall.register_callbacks() {
		PlatformAarkiWrapper.user_balance_retrieved_event += this.platform_aarki_user_balance_retrieved_listener;
		PlatformAarkiWrapper.user_balance_failed_event += this.platform_aarki_user_balance_failed_listener;
		PlatformAarkiWrapper.view_dismissed_event += this.platform_aarki_view_dismissed_listener;
		this.m_enabled = true;
	}

	void IOfferWall.unregister_callbacks() {
		this.m_enabled = false;
		PlatformAarkiWrapper.user_balance_retrieved_event -= this.platform_aarki_user_balance_retrieved_listener;
		PlatformAarkiWrapper.user_balance_failed_event -= this.platform_aarki_user_balance_failed_listener;
		PlatformAarkiWrapper.view_dismissed_event -= this.platform_aarki_view_dismissed_listener;
	}

	void IOfferWall.show_offerwall() {
		// Passes the static placement id as it stands.
		PlatformAarkiWrapper.show_view(OfferWallAarki.s_aarki_placement_id);
	}

	void IOfferWall.start_point_query() {
		// Ignore this command if we aren't showing the aarki ad.
		if (this.m_enabled) {
			PlatformAarkiWrapper.update_and_retrieve_user_balance();
		}
	}

	// ============
	// CALLBACKS

	private void platform_aarki_user_balance_failed_listener(string error) {
		Bugsnag.LeaveBreadcrumb("Aarki User Balance Could not be Fetched.");
		// The interface methods are implemented explicitly, so calling one from inside the class
		// needs a reference typed as IOfferWall.
		IOfferWall _this = this;
		// Each failure issues another query straight away, with no delay or limit, for as long as
		// m_enabled is true.
		_this.start_point_query();
	}

	private void platform_aarki_user_balance_retrieved_listener(int balance) {
		Bugsnag.LeaveBreadcrumb("Aarki User Balance Fetched");
		// Passes the wrapper's balance through unchanged; OfferWallManager decides whether it
		// counts as redeemed.
		this.on_points_received_event(balance, OfferWallProviders.Aarki);
	}

	private void platform_aarki_view_dismissed_listener(string status) {
		this.on_offerwall_closed_event();
	}
}
