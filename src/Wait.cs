/*
 * Coroutines that wait, to be started with StartCoroutine.
 */
using System.Collections;
using UnityEngine;

public static class Wait
{
	//==========================================================================
	// Waits the seconds in real time, whatever the time scale.
	public static IEnumerator for_realtime(float seconds)
	{
		float end_time = Time.realtimeSinceStartup + seconds;
		while (Time.realtimeSinceStartup < end_time)
		{
			yield return null;
		} // while

		yield break;
	} // for_realtime()
} // Wait
