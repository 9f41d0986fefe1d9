/*
 * The application around the game: which device and distribution it runs as, and its store
 * manager. The device is told from the platform and, on iOS, from the screen's shape (an iPad's
 * is near 3:4); the free distribution is assumed until the game says otherwise.
 */
using UnityEngine;

public class AppShell
{
	private const float IPAD_MIN_ASPECT = 0.7f;

	private static AppShell s_instance = null;

	/// <summary>
	/// The one application shell, made on first use.
	/// </summary>
	public static AppShell instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new AppShell();
			}
			return s_instance;
		}
	} // instance

	public DeviceAndDistributionInfo device_and_distribution_info;

	public readonly IAPManager IAPManager = new IAPManager();

	//==============================================================================================

	private AppShell()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			this.device_and_distribution_info = DeviceAndDistributionInfo.kAndroid;
		}
		else
		{
			float aspect = (float)Mathf.Min(Screen.width, Screen.height) / Mathf.Max(Screen.width, Screen.height);
			this.device_and_distribution_info = aspect >= IPAD_MIN_ASPECT ? DeviceAndDistributionInfo.kiOS_ipad_free : DeviceAndDistributionInfo.kiOS_iphone_free;
		}

		return;
	} // AppShell()
} // AppShell
