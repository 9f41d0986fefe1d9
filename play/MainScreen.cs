// The main screen of the scene, in code: the NGUI root, the view model and the labels and sprites bound to the
// game's values.
using UnityEngine;

public static class MainScreen
{
	public static void build(GameObject game)
	{
		return;
	} // build()
} // MainScreen
