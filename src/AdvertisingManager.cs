/*
 * Holds the OfferWallManager handed to initialize. RequireComponent makes Unity add an
 * AdvertisingConfiguration to the same GameObject whenever this component is added.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AdvertisingConfiguration))]
public class AdvertisingManager : MonoBehaviour
{
	// Constants
	private const string OFFERWALL_TEST_CASE_KEY = "OFFERWALL_TEST_CASE";

	// Active Variables
	private OfferWallManager m_offer_wall_manager;
	private static readonly List<OfferWallProviders> m_deprecated_advertisers = null;
	
	public static event Action <OfferWallProviders> on_provider_choosen_event; // listeners should use DI rather than subscribing to this event.

	/// <summary>
	/// Only stores the reference; no provider setup happens here.
	/// </summary>
	public void initialize(OfferWallManager offer_wall_manager) {
		this.m_offer_wall_manager = offer_wall_manager;
		AdvertisingConfiguration ad_config = this.GetComponent<AdvertisingConfiguration>();
		this.m_offer_wall_manager.set_advertising_configuration(ad_config);
		this.m_offer_wall_manager.add_new_provider(new OfferWallTapjoy(), ad_config);
		this.m_offer_wall_manager.add_new_provider(new OfferWallAarki(), ad_config);
	}
}
