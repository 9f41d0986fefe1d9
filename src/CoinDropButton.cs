/*
 * Turns touch presses on the two drop-zone objects into coin drops. init subscribes to
 * InputManager's touch event and works out each zone's drop depth from its collider. Each touch
 * that begins on a zone then asks CoinDropSystem to drop a coin at a random sideways spot at that
 * zone's depth. init must run before touches arrive and after the zone colliders exist, since it
 * reads their bounds once and never again.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

using Random = UnityEngine.Random;

public class CoinDropButton : MonoBehaviour
{
	private const float DROP_POINT_Z_ADJUST = -0.15f;

	[SerializeField] private GameObject m_drop_zone_front;
	[SerializeField] private GameObject m_drop_zone_back;

	private float m_drop_zone_front_z;
	private float m_drop_zone_back_z;

	//===========================================================
	//
	//===========================================================
	private void Awake()
	{
		//##### DEBUG
		validity_checks();
	}

	//===========================================================
	//
	//===========================================================
	[Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{

	}
	 
	//===========================================================
	//
	//===========================================================
	public void init()
	{
		InputManager.instance.on_touched_event += on_touched_event_listener;

		// Drop depth is half the zone's world-space collider depth back from zero, moved a further
		// 0.15 toward negative z: a zone 2 units deep gives -1 - 0.15 = -1.15.
		m_drop_zone_front_z = -(m_drop_zone_front.collider.bounds.size.z / 2) + DROP_POINT_Z_ADJUST;
		m_drop_zone_back_z = -(m_drop_zone_back.collider.bounds.size.z / 2) + DROP_POINT_Z_ADJUST;
	}
	
	//===========================================================
	//
	//===========================================================
	private void on_touched_event_listener(List<TouchResult> touch_results)
	{
		foreach(TouchResult touch_result in touch_results)
		{
			// Only the first frame of a touch counts, so a finger held on a zone drops one coin.
			if (touch_result.phase != TouchResult.Phase.Began) continue;

			GameObject game_object = touch_result.game_object;

			// C O I N	B U T T O N
			if (game_object == m_drop_zone_front)
			{
				// x is drawn from -0.5 to 0.5 and y is 0, so only the sideways spot varies between
				// drops on the same zone.
				button_down(new Vector3(Random.Range(-0.5f, 0.5f), 0f, m_drop_zone_front_z));
			}
			else if (game_object == m_drop_zone_back)
			{
				button_down(new Vector3(Random.Range(-0.5f, 0.5f), 0f, m_drop_zone_back_z));
			}


		}
	}

	//===========================================================
	//
	//===========================================================
	private void button_down(Vector3 intersection_point_vector3)
	{
		// This call won't be executed when tutorial is playing
		// and the user is not allowed to drop coins during the tutorial period
		CoinDropSystem.instance.drop_coin(intersection_point_vector3);
	}
}
