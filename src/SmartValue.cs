/*
 * A named value of an IComparable type T that reports changes through two public delegate fields.
 * on_changed_listener has the delegate's signature, so one SmartValue can be attached to another's
 * on_changed_event.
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
	}
	
	/// <summary>
    /// Overload Constructor
    /// </summary>
	public SmartValue(string name)
    {
    }
	
	public T Value
	{
        set {}
	}

	public void set_time_tracked_value(T new_value)
	{
    }

	public void on_changed_listener(SmartValue <T> update_from)
	{
	}
    
    public void disconnect()
    {
    }
	
	
}
