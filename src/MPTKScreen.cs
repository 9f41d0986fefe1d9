/*
 * MPTKScreen.cs - the screen and platform the game runs on: MPTKAspectRatio names the aspect ratios
 * the layouts tell apart, MPTKScreen.get_aspect_ratio gives the nearest one to the screen, and
 * MPTKPlatform.get_platform gives the Platform of the running application.
 */
using UnityEngine;

public enum MPTKAspectRatio
{
	Aspect4by3,
	Aspect3by2,
	Aspect16by10,
	Aspect16by9,
	Aspect19_5by9
} // MPTKAspectRatio

public static class MPTKScreen
{
	// Long side over short side of each MPTKAspectRatio, in the enum's order.
	private static readonly float[] ASPECT_RATIO_VALUES = { 4.0f / 3.0f, 3.0f / 2.0f, 16.0f / 10.0f, 16.0f / 9.0f, 19.5f / 9.0f };

	//===========================================================
	// The aspect ratio nearest to the screen's, in either orientation.
	//===========================================================
	public static MPTKAspectRatio get_aspect_ratio()
	{
		float long_side = Mathf.Max(Screen.width, Screen.height);
		float short_side = Mathf.Max(1, Mathf.Min(Screen.width, Screen.height));
		float screen_ratio = long_side / short_side;
		int nearest_index = 0;

		for (int index = 1; index < ASPECT_RATIO_VALUES.Length; index++)
		{
			if (Mathf.Abs(ASPECT_RATIO_VALUES[index] - screen_ratio) < Mathf.Abs(ASPECT_RATIO_VALUES[nearest_index] - screen_ratio))
			{
				nearest_index = index;
			} // if
		} // for

		return (MPTKAspectRatio)nearest_index;
	} // get_aspect_ratio()
} // MPTKScreen

public static class MPTKPlatform
{
	//===========================================================
	public static Platform get_platform()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			return Platform.android;
		} // if

		return Platform.Standalone;
	} // get_platform()
} // MPTKPlatform
