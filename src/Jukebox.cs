/*
 * Jukebox.cs - the music of a machine: stops while the game is paused (an ad is shown) and plays
 * again after, if it was playing.
 */
using UnityEngine;

public class Jukebox : MonoBehaviour
{
	[SerializeField] private AudioSource m_music_source;

	private bool m_was_playing_before_pause = false;

	//===========================================================
	public void on_before_pause_broadcast()
	{
		m_was_playing_before_pause = m_music_source != null && m_music_source.isPlaying;

		if (m_was_playing_before_pause)
		{
			m_music_source.Pause();
		}

		return;
	} // on_before_pause_broadcast()

	//===========================================================
	public void on_after_pause_broadcast()
	{
		if (m_was_playing_before_pause)
		{
			m_music_source.Play();
			m_was_playing_before_pause = false;
		}

		return;
	} // on_after_pause_broadcast()
} // Jukebox
