/*
 * A small key-frame animation of game objects: a GO_value animates one object through the position
 * key frames added to it, starting on the frame after the first key frame, and calls its start and
 * end delegates. IntPauseCoroutine calls a delegate after a pause.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EZAnimation
{
	public delegate void ANIM_END_DELEGATE();

	private const float FRAMES_PER_SECOND = 60.0f;

	// Runs the coroutines of the animations.
	private class Runner : MonoBehaviour
	{
	} // Runner

	private static Runner s_runner = null;

	// An animated game object with its key frames.
	public class GO_value
	{
		public ANIM_END_DELEGATE _onStart = null;
		public ANIM_END_DELEGATE _onFinished = null;

		private GameObject m_game_object;
		private List<PositionKeyFrame> m_key_frames = new List<PositionKeyFrame>();
		private bool m_is_started = false;

		//==========================================================================
		public GO_value(GameObject game_object)
		{
			m_game_object = game_object;

			return;
		} // GO_value()

		//==========================================================================
		// Adds the key frame; the first one starts the animation.
		public void add_key_frame(PositionKeyFrame key_frame)
		{
			m_key_frames.Add(key_frame);
			m_key_frames.Sort((first, second) => first.frame.CompareTo(second.frame));

			if (!m_is_started)
			{
				m_is_started = true;
				EZAnimation.run(play());
			} // if

			return;
		} // add_key_frame()

		//==========================================================================
		private IEnumerator play()
		{
			yield return null;

			if (_onStart != null)
			{
				_onStart();
			} // if

			for (int i = 1; i < m_key_frames.Count; ++i)
			{
				PositionKeyFrame from = m_key_frames[i - 1];
				PositionKeyFrame to = m_key_frames[i];
				float duration = (to.frame - from.frame) / FRAMES_PER_SECOND;
				float time_elapsed = 0.0f;
				while (time_elapsed < duration)
				{
					m_game_object.transform.position = Vector3.Lerp(from.position, to.position, time_elapsed / duration);
					yield return null;
					time_elapsed += Time.deltaTime;
				} // while
			} // for

			m_game_object.transform.position = m_key_frames[m_key_frames.Count - 1].position;

			if (_onFinished != null)
			{
				_onFinished();
			} // if

			yield break;
		} // play()
	} // GO_value

	//==========================================================================
	// Starts the coroutine on the shared runner.
	public static void run(IEnumerator routine)
	{
		if (s_runner == null)
		{
			s_runner = new GameObject("EZAnimation").AddComponent<Runner>();
		} // if

		s_runner.StartCoroutine(routine);

		return;
	} // run()
} // EZAnimation

// A position that an animated object passes through at a frame.
public class PositionKeyFrame
{
	public int frame;
	public Vector3 position;
	public Vector3 reference_position;

	//==========================================================================
	// A key frame at the position of the object.
	public PositionKeyFrame(GameObject at_object, EZAnimation.GO_value animation, int frame)
	{
		this.frame = frame;
		this.position = at_object.transform.position;
		animation.add_key_frame(this);

		return;
	} // PositionKeyFrame()

	//==========================================================================
	// A key frame at the position of the target object moved by the offset; the reference position
	// is the position of the panel the animated object is drawn in.
	public PositionKeyFrame(GameObject target_object, Vector3 offset, EZAnimation.GO_value animation, Vector3 reference_position, int frame)
	{
		this.frame = frame;
		this.position = target_object.transform.position + offset;
		this.reference_position = reference_position;
		animation.add_key_frame(this);

		return;
	} // PositionKeyFrame()
} // PositionKeyFrame

// Calls the delegate after a pause of the given seconds.
public class IntPauseCoroutine
{
	//==========================================================================
	public IntPauseCoroutine(float seconds, EZAnimation.ANIM_END_DELEGATE on_end)
	{
		EZAnimation.run(CommonCoroutines.wait_then_close_funct(seconds, () => on_end()));

		return;
	} // IntPauseCoroutine()
} // IntPauseCoroutine
