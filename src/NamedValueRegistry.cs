/*
 * A registry of NamedValue entries, keyed by name in a Dictionary, with a separate string array of
 * keys. Serializable lets it sit inside a serialized field, although Unity does not serialize the
 * Dictionary itself.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Encapsulate some named key/value logic into a NamedValueRegistry.
/// </summary>
[Serializable]
public class NamedValueRegistry : INamedValueRegistry {
	/// <summary>
    /// Internal data
    /// </summary>
	private string[] m_keys;
	
	/// <summary>
	/// The default string comparer is case-sensitive, so "Coins" and "coins" would be separate
	/// entries.
	/// </summary>
	private Dictionary<string, NamedValue> m_values;

	public NamedValueRegistry()
	{
	}

	public void register_value(string name, NamedValue value_in)
	{
	}
	
	public void clear_values()
	{
	}
    
    public void output_debug_info()
    {
    }
    
    private void debug_update_keys()
    {
    }
}
