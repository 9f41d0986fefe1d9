/*
 * Groups devices by screen size for UI scaling; is_using_highres() tells whether the screen is
 * of the high resolution tablet group.
 */
using UnityEngine;

public static class CommonUIDeviceScalingGroup
{
	private const int HIGHRES_MIN_SHORT_SIDE_PIXELS = 1536;

	//==========================================================================

	public static bool is_using_highres()
	{
		int short_side = Mathf.Min(Screen.width, Screen.height);

		return short_side >= HIGHRES_MIN_SHORT_SIDE_PIXELS;
	} // is_using_highres()
} // CommonUIDeviceScalingGroup
