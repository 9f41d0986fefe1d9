/*
 * An abstract base that gives every registry entry a name; the constructor and the Name setter are
 * protected, so only subclasses such as SmartValue can create instances or set the name.
 */
using UnityEngine;

/// <summary>
/// Define base NamedValue class for use with NamedValueRegistry.
/// </summary>
public abstract class NamedValue {
	protected NamedValue() {}

	/// <summary>
    /// The name of the registry
    /// </summary>
    private string m_name;
	public string Name
    {
        get { return m_name; }
        protected set
		{
		}
		
    }
}
