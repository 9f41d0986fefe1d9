/*
 * Coroutines that many parts of the game start.
 */
using System.Collections;
using UnityEngine;

public static class CommonCoroutines
{
	/// <summary>
	/// Waits the seconds, then calls the function.
	/// </summary>
	public static IEnumerator wait_then_close_funct(float seconds, System.Action function)
	{
		yield return new WaitForSeconds(seconds);

		function();
	} // wait_then_close_funct()
} // CommonCoroutines
