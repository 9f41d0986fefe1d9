/*
 * Implements IOfferWall on top of the Tapjoy SDK. register_callbacks subscribes eight
 * TapjoyEventListener events and turns point queries on, and unregister_callbacks removes the same
 * eight and turns queries off. show_offerwall opens TapjoySdk.showOffers, and start_point_query
 * calls TapjoySdk.getPoints only while enabled. Restore and save keep no data for this provider.
 */
using System;
using UnityEngine;

public class OfferWallTapjoy : IOfferWall
{	
	// Tapjoy Balance Save Key 
	private const string TAPJOY_BALANCE_SAVE_KEY                                    = "TAPJOY_BALANCE";

	// Is this game provider enabled?
	private bool m_enabled = false;  // set by the provider selection process in game; controls whether setup code will run.

    // Tapjoy Balance Holder
    private static int s_tapjoy_balance = 0;

    // Tapjoy Balance Accumulator, passes Tapjoy balance (int) as the param
    public event Action <int, OfferWallProviders> on_points_received_event = delegate { };
	public event Action on_offerwall_closed_event = delegate { };

    OfferWallProviders IOfferWall.get_provider() {
        return OfferWallProviders.TapJoy;
    }

	void IOfferWall.initialize(AdvertisingConfiguration config) {
		// Do nothing.
	}
	
	void IOfferWall.shutdown() {
	}
	
    /// <summary>
    /// The += list here and the -= list in unregister_callbacks must stay matched, since a handler
    /// left on these static events keeps this instance reachable and receiving calls.
    /// </summary>
    void IOfferWall.register_callbacks() {
        TapjoyEventListener.tapjoy_show_offers_failed_event += this.tapjoy_show_offers_failed_listener;
        TapjoyEventListener.tapjoy_view_closed_event        += this.tapjoy_view_closed_listener;
        TapjoyEventListener.tapjoy_spend_points_failed_event    += this.tapjoy_spend_points_failed_listener;
        TapjoyEventListener.tapjoy_get_points_failed_event    += this.tapjoy_get_points_failed_listener;
        TapjoyEventListener.tapjoy_get_points_succeeded_event += this.tapjoy_get_points_succeeded_listener;
        TapjoyEventListener.tapjoy_spend_points_succeeded_event    += this.tapjoy_spend_points_succeeded_listener;
        TapjoyEventListener.tapjoy_connect_failed_event     += this.tapjoy_connect_failed_listener;
        TapjoyEventListener.tapjoy_connect_succeeded_event  += this.tapjoy_connect_succeeded_listener;
		this.m_enabled = true;
	}
	
	void IOfferWall.unregister_callbacks() {
		// Queries are switched off before the handlers are removed.
		this.m_enabled = false;
        TapjoyEventListener.tapjoy_show_offers_failed_event   -= this.tapjoy_show_offers_failed_listener;
        TapjoyEventListener.tapjoy_view_closed_event       -= this.tapjoy_view_closed_listener;
        TapjoyEventListener.tapjoy_spend_points_failed_event   -= this.tapjoy_spend_points_failed_listener;
        TapjoyEventListener.tapjoy_get_points_failed_event      -= this.tapjoy_get_points_failed_listener;
        TapjoyEventListener.tapjoy_get_points_succeeded_event      -= this.tapjoy_get_points_succeeded_listener;
        TapjoyEventListener.tapjoy_spend_points_succeeded_event    -= this.tapjoy_spend_points_succeeded_listener;
        TapjoyEventListener.tapjoy_connect_failed_event    -= this.tapjoy_connect_failed_listener;
        TapjoyEventListener.tapjoy_connect_succeeded_event    -= this.tapjoy_connect_succeeded_listener;
	}

	void IOfferWall.show_offerwall() {
        // Not gated by m_enabled, unlike start_point_query.
        TapjoySdk.showOffers();
    }

    void IOfferWall.start_point_query() {
        if (this.m_enabled) {
            TapjoySdk.getPoints();
        }
    }

    void IOfferWall.restore_point_data() {
        OfferWallTapjoy.s_tapjoy_balance = PlayerPrefs.GetInt(TAPJOY_BALANCE_SAVE_KEY, 0);
	}

	void IOfferWall.save_point_data() {
        PlayerPrefs.SetInt(TAPJOY_BALANCE_SAVE_KEY, OfferWallTapjoy.s_tapjoy_balance);
	}

	void IOfferWall.action_complete(string action_id) {
	}

    private void tapjoy_show_offers_failed_listener() {
    }

    private void tapjoy_view_closed_listener(TapjoyViewType view_type) {
        this.on_offerwall_closed_event();
    }

    private void tapjoy_spend_points_failed_listener() {
    }

    private void tapjoy_get_points_failed_listener() {
    }

    // The balance is the points earned in all; the points not yet passed on are the new ones.
    private void tapjoy_get_points_succeeded_listener(int amount) {
        int new_points = amount - OfferWallTapjoy.s_tapjoy_balance;
        OfferWallTapjoy.s_tapjoy_balance = amount;
        this.on_points_received_event(new_points, OfferWallProviders.TapJoy);
    }

    private void tapjoy_spend_points_succeeded_listener(int remaining_amount) {
    }

    private void tapjoy_connect_failed_listener() {
    }

    private void tapjoy_connect_succeeded_listener() {
    }
}
