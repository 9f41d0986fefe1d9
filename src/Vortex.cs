/*
 * The vortex effect on the playfield; it plays until it is told to stop.
 */
using UnityEngine;

public class Vortex : MonoBehaviour
{
	public static Vortex Instance = null;

	private void Awake()
	{
		Vortex.Instance = this;

		return;
	} // Awake()

	//==========================================================================================

	public void stop_playing()
	{
		AudioSource audio_source = GetComponent<AudioSource>();

		if (audio_source != null)
		{
			audio_source.Stop();
		} // if

		return;
	} // stop_playing()
} // Vortex
