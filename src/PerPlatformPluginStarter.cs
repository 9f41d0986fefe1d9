/*
 * On Awake, activates the single plugin object that matches the app's device and distribution
 * info. Values with no case activate nothing, and nothing here deactivates any object.
 */
using UnityEngine;

public class PerPlatformPluginStarter : MonoBehaviour {

	public GameObject iPhoneFree;

	public GameObject iPhonePro;

	public GameObject iPadFree;

	public GameObject iPadPro;

	public GameObject Android;

	// Use this for initialization
	void Awake () {
		//if our app is iphone enable iphone
		//else disable
		{
			// The field for the matched case must be assigned in the inspector, or the SetActive
			// call on it throws.
			switch( AppShell.instance.device_and_distribution_info )
			{
				case DeviceAndDistributionInfo.kiOS_iphone_free:
					iPhoneFree.SetActive(true);
				break;
			
				case DeviceAndDistributionInfo.kiOS_iphone_pro:
					iPhonePro.SetActive(true);
				break;
			
				case DeviceAndDistributionInfo.kiOS_ipad_free:
					iPadFree.SetActive(true);
				break;

				case DeviceAndDistributionInfo.kiOS_ipad_pro:
					iPadPro.SetActive(true);
				break;
			
				case DeviceAndDistributionInfo.kAndroid:
					Android.SetActive(true);
				break;
			}
		}
	}

}
