/*
 * A plain C# timer of three kinds (stopwatch, one-shot and repeating) with expiration listeners
 * and save and load support through a Clock and a save key. It is not a MonoBehaviour, so its
 * owner must call update itself; one of the init_ methods sets the kind and the duration or
 * interval before use.
 */
using System;
using System.Diagnostics;

/// <summary>
/// A timer class that either counts up the amount of time that has elapsed or counts down the amount of time required for an action to become available.
/// 
/// Timer needs a par module to Load / Save not only values but more importantly last played date from which
/// elapsed time can be computed. Hence the options to save / load in this class, as well as in constructor.
/// 
/// The Timer class was written to allow capability of counting up and counting down and also capability to Save / Load making it powerful.
/// A Boolean can work instead of having an odd possibility in stopwatch timer type to Save / Load, however the extendablity of this class
/// is more important.
/// 
/// <remarks>
/// There is controls such as play, pause, resume and reset. The lib itself partially overloaded only Save / Load constructor.
/// Note: Each class that uses Timer would be needing to store the last played time for Load to be able to succesfully
/// calculate the amount of time that has passed since game on save key.
/// </remarks>
/// </summary>
public class Timer
{
	/// <summary>
	/// Backed by byte, so each value takes one byte; Stopwatch is 0, OneShot 1 and Repeating 2.
	/// </summary>
	public enum Type : byte { Stopwatch, OneShot, Repeating };
	
	/// <summary>
	/// Private delegates, reachable from outside only through the subscribe and unsubscribe
	/// methods.
	/// </summary>
	private Action expiration_event;
	private Action post_update_event;
	
	private Clock m_clock;
	private string m_save_key;
	private float m_duration = 0.0f;
	private float m_time_counter = 0.0f;
	/// <summary>
	/// The default kind is Stopwatch, the 0 value of Type.
	/// </summary>
	private Type m_timer_type = Type.Stopwatch;
	
	/// <summary>
	/// overloaded constructor
	/// </summary>
	/// <param name="clock"></param>
	/// <param name="save_key"></param>
	public Timer(Clock clock = null, string save_key = null)
	{
	}
	
	public float TimeCounter
	{
		get { return m_time_counter; }
		// A private setter: outside code can read TimeCounter but cannot set it.
		private set
		{
		}
	}

	public Type TimerType
	{
		get { return m_timer_type; }
		private set 
		{
		}
	}
	
	public void init_stopwatch_timer()
	{
	}

	/// <summary>
	/// The duration is in float seconds, so 1.5 means one and a half seconds.
	/// </summary>
	public void init_one_shot_timer(float duration_seconds, Action expiration_listener = null)
	{
	}

	public void init_repeating_timer(float repeat_interval_seconds, Action expiration_listener = null)
	{
	}
	
	public void subscribe_expiration_listener(Action expiration_listener)
	{
		expiration_event += expiration_listener;
	}
	
	public void unsubscribe_expiration_listener(Action expiration_listener)
	{
		expiration_event -= expiration_listener;
	}
	
	public void save()
	{
	}

	/// <summary>
	/// Ignored legacy save key.
	/// Timers are now auto-assigned save keys.
	/// </summary>
	/// <param name="legacy_save_key">Legacy save key.</param>
	public void load(string legacy_save_key)
	{
	}

	/// <summary>
	/// A lowercase update is not a Unity message, so nothing calls it automatically; FXScheduler
	/// and TimerWidget hold Timers alongside their own Unity Update hooks.
	/// </summary>
	public void update()
	{
		// A timer left at exactly its end (force_complete, or no time remaining) still runs out on this update
		if (m_is_paused || m_time_counter > m_duration)
		{
			return;
		}

		m_time_counter += UnityEngine.Time.deltaTime;

		if (m_time_counter >= m_duration)
		{
			expire();
		}
	}
		
	private void one_shot_countdown_post_update_listener()
	{
	}

	private void repeating_timer_post_update_listener()
	{
	}
	
	public void reset()
	{
		m_time_counter = 0.0f;
	}

	private bool m_is_paused = false;
	private bool m_has_expired = false;

	/// <summary>
	/// Seconds left until the timer runs out (0 once it has).
	/// </summary>
	public float remaining_seconds
	{
		get { return Math.Max(0.0f, m_duration - m_time_counter); }
	}

	/// <summary>
	/// Sets how long the timer runs, and winds it back to the start.
	/// </summary>
	public void set_in_seconds(float duration_seconds)
	{
		m_duration = duration_seconds;
		m_time_counter = 0.0f;
	}

	/// <summary>
	/// Starts the timer from the beginning; a repeating timer starts over each time it runs out.
	/// </summary>
	public void start(bool is_repeating)
	{
		m_timer_type = is_repeating ? Type.Repeating : Type.OneShot;
		m_time_counter = 0.0f;
		m_is_paused = false;
	}

	/// <summary>
	/// Leaves the given seconds on the timer.
	/// </summary>
	public void set_remaining_time(float remaining)
	{
		if (remaining > m_duration)
		{
			m_duration = remaining;
		}

		m_time_counter = m_duration - remaining;
	}

	public void pause(bool is_paused)
	{
		m_is_paused = is_paused;
	}

	/// <summary>
	/// Updates the timer; true when it runs out with this update.
	/// </summary>
	public bool tick()
	{
		m_has_expired = false;
		update();
		return m_has_expired;
	}

	/// <summary>
	/// Runs the timer out now.
	/// </summary>
	public void force_complete()
	{
		m_time_counter = m_duration;
		expire();
	}

	public void reset_timer()
	{
		reset();
	}

	/// <summary>
	/// The expiration listeners hear it; a repeating timer starts over.
	/// </summary>
	private void expire()
	{
		m_has_expired = true;

		if (expiration_event != null)
		{
			expiration_event();
		}

		if (m_timer_type == Type.Repeating)
		{
			m_time_counter = 0.0f;
		}
	}
}
