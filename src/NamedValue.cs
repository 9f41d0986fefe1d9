/*
 * An abstract base that gives every registry entry a name; the constructor and the Name setter are
 * protected, so only subclasses such as SmartValue can create instances or set the name.
 * Observers added with add_observer are kept in SmartValueEvents under the value's id.
 */
using UnityEngine;

/// <summary>
/// Define base NamedValue class for use with NamedValueRegistry.
/// </summary>
public abstract class NamedValue {
    protected NamedValue()
    {
        m_id = ++s_last_id;
    }

    private static int s_last_id = 0;

    /// <summary>
    /// Unique per instance; the key of this value's observers in SmartValueEvents.
    /// </summary>
    private readonly int m_id;

	/// <summary>
    /// The name of the registry
    /// </summary>
    private string m_name;
	public string Name
    {
        get { return m_name; }
        protected set
		{
            m_name = value;
		}
		
    }

    /// <summary>
    /// observer runs after every change of the value, until the value is discarded.
    /// </summary>
    public void add_observer(System.Action observer)
    {
        SmartValueEvents.instance.add_observer(m_id, observer);
    }

    /// <summary>
    /// Called when the value is discarded from its registry; its observers are dropped.
    /// </summary>
    public virtual void disconnect()
    {
        remove_observers();
    }

    protected void notify_observers()
    {
        SmartValueEvents.instance.notify(m_id);
    }

    protected void remove_observers()
    {
        SmartValueEvents.instance.remove_observers(m_id);
    }
}
