// Stand-ins for the Unity engine's audio: clips keep their name; a source prints `sound: <clip name>` when it plays.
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
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
			if (clip != null && !mute) { Console.WriteLine("sound: " + clip.name); }
		}
		public void PlayOneShot(AudioClip one_shot, float volume_scale = 1f)
		{
			if (one_shot != null && !mute) { Console.WriteLine("sound: " + one_shot.name); }
		}
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	} // AudioSource
} // UnityEngine
