/*
 * A named value of an IComparable type T that reports changes through two public delegate fields.
 * on_changed_listener has the delegate's signature, so one SmartValue can be attached to another's
 * on_changed_event. A change also reaches the observers added through NamedValue.add_observer, and
 * the value converts to T where a plain T is wanted.
 */
using System;
using UnityEngine;

/// <summary>
/// Define SmartValue class for use with a SmartElement.
/// 
/// T is a generic type that is comparable. If it were plain C#
/// it would be a class that extends IComparable.
/// </summary>
public class SmartValue<T>: NamedValue where T : IComparable {

	/// <summary>
    /// Custom Delegates to support non-unity plain C# logic
    /// </summary>
    public delegate void SmartValueAction<ValueType>(ValueType obj);

    /// <summary>
    /// These are plain delegate fields, not events: assigning with = drops every earlier listener,
    /// so add listeners with += instead.
    /// </summary>
    public SmartValueAction<SmartValue<T> > on_changed_event;
    public SmartValueAction<SmartValue<T> > on_disconnect_event;

    private float m_last_change_time;

    /// <summary>
    /// A reference value for comparison for boolean
    /// </summary>
	public static readonly SmartValue<bool> BOOL_TRUE = new SmartValue<bool>("reference_bool_true", true);
	/// <summary>
	/// Static fields in a generic class exist once per closed type, so
	/// SmartValue&lt;int&gt;.BOOL_TRUE and SmartValue&lt;float&gt;.BOOL_TRUE are two separate
	/// objects.
	/// </summary>
	public static readonly SmartValue<bool> BOOL_FALSE = new SmartValue<bool>("reference_bool_false", false);
	
	/// <summary>
	/// internal logic
	/// </summary>
	private T m_value;
	
	public SmartValue(string name, T default_value)
	{
		Name = name;
		m_value = default_value;
	}
	
	/// <summary>
    /// Overload Constructor
    /// </summary>
	public SmartValue(string name)
    {
		Name = name;
    }

	/// <summary>
	/// A nameless value; it takes a name when registered or given a participant.
	/// </summary>
	public SmartValue()
	{
	}

	public SmartValue(T default_value)
	{
		m_value = default_value;
	}
	
	public T Value
	{
		get { return m_value; }
		set
		{
			// Compared through IComparable, so setting an equal value raises no event.
			bool unchanged = (m_value == null) ? (value == null) : (value != null && m_value.CompareTo(value) == 0);
			if (unchanged)
			{
				return;
			}

			m_value = value;

			if (on_changed_event != null)
			{
				on_changed_event(this);
			}
			notify_observers();
		}
	}

	public static implicit operator T(SmartValue<T> smart_value)
	{
		return smart_value.Value;
	}

	public void set_time_tracked_value(T new_value)
	{
		Value = new_value;
		m_last_change_time = Time.time;
	}

	/// <summary>
	/// Sets the value; with track_change the time of the change is kept for the metrics.
	/// </summary>
	public void set_with_metrics(T new_value, bool track_change)
	{
		if (track_change)
		{
			set_time_tracked_value(new_value);
		}
		else
		{
			Value = new_value;
		}
	}

	/// <summary>
	/// Writes the value to PlayerPrefs under its Name.
	/// </summary>
	public void do_save()
	{
		object boxed = m_value;
		if (boxed is int)
		{
			PlayerPrefs.SetInt(Name, (int)boxed);
		}
		else if (boxed is float)
		{
			PlayerPrefs.SetFloat(Name, (float)boxed);
		}
		else
		{
			PlayerPrefs.SetString(Name, (boxed != null) ? boxed.ToString() : string.Empty);
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Names this value and registers it with the nearest INamedValueRegistry at or above
	/// participant, where the value bindings look it up.
	/// </summary>
	public void set_participant(Transform participant, string name)
	{
		Name = name;

		INamedValueRegistry[] registries = participant.GetComponentsInParent<INamedValueRegistry>(true);
		if (registries.Length > 0)
		{
			registries[0].register_value(name, this);
		}
	}

	public void on_changed_listener(SmartValue <T> update_from)
	{
		Value = update_from.Value;
	}
    
	/// <summary>
	/// Tells the listeners this value is going away; they are expected to let go of it.
	/// </summary>
	public override void disconnect()
    {
		if (on_disconnect_event != null)
		{
			on_disconnect_event(this);
		}
		remove_observers();
	}
	
	
}
