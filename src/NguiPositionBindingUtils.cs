/*
 * Shows and hides UI by position instead of by activation, so a widget keeps its state while out of
 * view. The first call records where the object stands; true puts it back there and false moves it
 * HIDDEN_OFFSET away. A null reference works in world space, a transform in that object's local one.
 */
using System.Collections.Generic;
using UnityEngine;

public static class NguiPositionBindingUtils
{
	private static readonly Vector3 HIDDEN_OFFSET = new Vector3(100000.0f, 0.0f, 0.0f);

	private static readonly Dictionary<GameObject, Vector3> s_home_positions = new Dictionary<GameObject, Vector3>();

	//==========================================================================
	public static void BindPosition(GameObject game_object, bool in_place, Transform reference_transform)
	{
		bool local = (reference_transform != null);
		Transform target = game_object.transform;

		Vector3 home;
		if (!s_home_positions.TryGetValue(game_object, out home))
		{
			home = local ? target.localPosition : target.position;
			s_home_positions[game_object] = home;
		}

		Vector3 position = in_place ? home : home + HIDDEN_OFFSET;
		if (local)
		{
			target.localPosition = position;
		}
		else
		{
			target.position = position;
		}

		return;
	} // BindPosition()
} // NguiPositionBindingUtils
