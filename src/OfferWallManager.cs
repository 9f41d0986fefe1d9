/*
 * Fans calls out to a list of IOfferWall providers and turns redeemed points into events. activate
 * initializes and registers every provider once, then restores saved data and starts a point query
 * on every call. Providers added after the first activate are never initialized or registered,
 * although they still receive the restore and query calls. show_offerwall picks a provider by
 * matching the default enum value to a concrete type. Points arrive through point_query_handler,
 * which raises on_points_redeemed_event and saves every provider's data, but only for positive
 * amounts.
 */
using Matchbox;
using System;
using System.Collections.Generic;
using UnityEngine;

public class OfferWallManager
{
	private const string LEGACY_ACCUMULATED_POINTS_SAVE_KEY = "ACCUMULATED_POINTS";

	protected List<IOfferWall> m_offer_wall_providers = new List<IOfferWall>();
	/// <summary>
	/// Tapjoy unless set_default_provider changes it.
	/// </summary>
	private OfferWallProviders m_default_provider = OfferWallProviders.TapJoy;
	
	private AdvertisingConfiguration m_ad_config = null;
	
	// Variables for determining what offer wall is being called.
	private bool m_offer_wall_showing = false;

	// Whether the offer wall is shown through its own dialog instead of a provider; nothing sets
	// it, so it stays false.
	private bool m_pub_science_offerwall_active = false;

	/// <summary>
	/// Video ads offered before the offer wall; set by the game when a video ad system is present.
	/// </summary>
	public VideoAdSystem videoAdSystem = null;

	// Condition to prefent initialization multiple times.
	protected bool m_activated = false;

	// Accumulative points for each platform
	
	public event Action <int, OfferWallProviders> on_points_changed_event = delegate { };
	public event Action <int, OfferWallProviders> on_points_redeemed_event = delegate { };

    public virtual void activate(ItemHandler item_handler) {
		// Guards only the one-time provider setup; restore and query below run on every activate.
		if (this.m_activated == false) {
			foreach (IOfferWall provider in this.m_offer_wall_providers) {
				provider.initialize(this.m_ad_config);
				provider.register_callbacks();
				provider.on_points_received_event += this.point_query_handler;
				provider.on_offerwall_closed_event += this.offerwall_closed_handler;
			}
			
			this.m_activated = true;
		}

		this.restore_point_data();
		this.start_point_query();
	}
	
	public void set_advertising_configuration(AdvertisingConfiguration ad_config) {
		this.m_ad_config = ad_config;
	}
	
	public void add_new_provider(IOfferWall new_provider, AdvertisingConfiguration config) {
		// The config argument is not stored; activate initializes every provider with m_ad_config
		// instead.
		this.m_offer_wall_providers.Add(new_provider);
	}

	public void set_default_provider(OfferWallProviders provider) {
		this.m_default_provider = provider;
	}

	public virtual void show_offerwall() {
		this.show_specific_offerwall(this.m_default_provider);
	}

	private void show_specific_offerwall(OfferWallProviders provider) {
		this.m_offer_wall_showing = true;

		foreach (IOfferWall p in this.m_offer_wall_providers) {
			// Only TAPJOY and AARKI map to a type, and only the first matching provider is shown;
			// any other value shows nothing but still sets m_offer_wall_showing.
			if ((provider == OfferWallProviders.TapJoy && p is OfferWallTapjoy) || (provider == OfferWallProviders.Aarki && p is OfferWallAarki)) {
				p.show_offerwall();
				break;
			}
		}
	}

	// Function to call to initiate the request for points.
    public void start_point_query() {
		foreach (var provider in this.m_offer_wall_providers) {
			provider.start_point_query();
		}
	}

	// Function to handle giving users their accumulated points
    public void point_query_handler(int points, OfferWallProviders provider) {
		// The below callback functions will initiate the 'gold animation' and 'award the points',
		// Updating the UI (main menu coin amount), with that animation - and the synchronization of grant
		// the coins will occur when the coin count goes from a tweened value to the actual value.
		this.call_on_points_redeemed(points, provider);
 	}

    protected void call_on_points_redeemed(int num_points_redeemed, OfferWallProviders provider) {
		// Zero or negative amounts raise no event and save nothing.
		if (num_points_redeemed > 0) {
			this.on_points_redeemed_event(num_points_redeemed, provider);
			this.save_point_data();
		}
	}

	private void restore_point_data() {
		// Offerwall restoration functions.
		foreach(IOfferWall provider in this.m_offer_wall_providers) {
			provider.restore_point_data();
		}
	}

	private void save_point_data() {
		// Offerwall save functions.
		foreach(IOfferWall provider in this.m_offer_wall_providers) {
			provider.save_point_data();
		}
	}

	public virtual void action_complete(OfferWallProviders provider, string action_id) {
	}

	public void offerwall_closed_handler() {
		m_offer_wall_showing = false;
	}

	// True from show_offerwall until offerwall_closed_handler.
	public bool offer_wall_is_open() {
		return this.m_offer_wall_showing;
	}

	// FlurryWrapper reports whether an offer wall ad is loaded; nothing here depends on it.
	public void offerwall_ad_loaded(bool is_loaded) {
	}

	public bool get_pub_science_offerwall_active() {
		return this.m_pub_science_offerwall_active;
	}

	// Opens the offer wall of the default provider as the offer-wall dialog.
	public void show_pub_science_dialog() {
		this.show_offerwall();
	}

	// Shows the offer wall for display_type unless one is already open; returns whether it was
	// shown.
	public bool try_show_offerwall(VoyageOfferWallManager.VOYAGE_DISPLAY_TYPE display_type) {
		if (this.m_offer_wall_showing == true) {
			Debug.Log("OfferWallManager.try_show_offerwall(): offer wall not shown for " + display_type);
			return false;
		}

		this.show_offerwall();

		return true;
	}
}
