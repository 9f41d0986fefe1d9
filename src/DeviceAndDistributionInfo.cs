/*
 * The device family and distribution (free or pro) the app runs as; PerPlatformPluginStarter starts
 * the plug-ins of the matching one.
 */
public enum DeviceAndDistributionInfo
{
	kiOS_iphone_free,
	kiOS_iphone_pro,
	kiOS_ipad_free,
	kiOS_ipad_pro,
	kAndroid,
} // DeviceAndDistributionInfo
