/*
 * Holds the settings for two advertising SDKs, entered in the Unity inspector. Each SDK gets one
 * record per platform and device variant, and a single timeout in seconds applies to point
 * queries.
 */
using System;
using UnityEngine;


/// <summary>
/// As a MonoBehaviour it sits on a scene object. Its private fields stay editable and saved in the
/// inspector because each one carries SerializeField.
/// </summary>
public class AdvertisingConfiguration : MonoBehaviour
{
	// data about the tapjoy SDK configuration
	[SerializeField] private TapJoyConfiguration tapjoy_iphone_config;
	[SerializeField] private TapJoyConfiguration tapjoy_iphone_pro_config;
	[SerializeField] private TapJoyConfiguration tapjoy_ipad_config;
	[SerializeField] private TapJoyConfiguration tapjoy_ipad_pro_config;
	[SerializeField] private TapJoyConfiguration tapjoy_google_config;
	[SerializeField] private TapJoyConfiguration tapjoy_amazon_config;

	// data about the aarki SDK configuration
	[SerializeField] private AarkiConfiguration aarki_iphone_config;
	[SerializeField] private AarkiConfiguration aarki_iphone_pro_config;
	[SerializeField] private AarkiConfiguration aarki_ipad_config;
	[SerializeField] private AarkiConfiguration aarki_ipad_pro_config;
	[SerializeField] private AarkiConfiguration aarki_google_config;
	[SerializeField] private AarkiConfiguration aarki_amazon_config;

	// data about the point query timeout
	[SerializeField] private int point_query_timeout_in_seconds;
}
       

/// <summary>
/// Serializable lets Unity store this plain class inline inside the fields that hold it, so its
/// values show and save with the owning component.
/// </summary>
[Serializable]
public class TapJoyConfiguration
{
	[SerializeField] public bool 	enabled;
	[SerializeField] public string 	application_id;
	[SerializeField] public string 	application_secret_key;
}


[Serializable]
public class AarkiConfiguration
{
	/// <summary>
	/// Each record carries its own switch, so one platform variant can be turned off while its ids
	/// stay filled in.
	/// </summary>
	[SerializeField] public bool 	enabled;
	[SerializeField] public string 	application_id;
	[SerializeField] public string 	client_security_key;
	[SerializeField] public string 	offer_wall_placement_id;
}
