// Stand-ins for the Unity engine's audio: clips keep their name; a source prints `sound: <clip name>` when it plays
// a clip at a volume above zero, and plays it for the clip's length.
using System;

namespace UnityEngine
{
	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioClip : Object
	{
		public float length;
	} // AudioClip

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool mute;
		public bool playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		public float maxDistance = 500f;
		public int priority = 128;
		public float time;
		private bool m_playing;
		private float m_end_time;
		// A clip plays for its length; what plays at no volume is not heard.
		public bool isPlaying { get { return m_playing && Time.time < m_end_time; } }

		public void Play()
		{
			m_playing = clip != null;
			m_end_time = Time.time + (clip != null ? clip.length : 0f);
			if (clip != null && !mute && volume > 0f) { Console.WriteLine("sound: " + clip.name); }
		}
		public void PlayOneShot(AudioClip one_shot, float volume_scale = 1f)
		{
			if (one_shot != null && !mute && volume_scale > 0f) { Console.WriteLine("sound: " + one_shot.name); }
		}
		public void Stop() { m_playing = false; }
		public void Pause() { m_playing = false; }
	} // AudioSource
} // UnityEngine
