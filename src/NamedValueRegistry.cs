/*
 * A registry of NamedValue entries, keyed by name in a Dictionary, with a separate string array of
 * keys. Serializable lets it sit inside a serialized field, although Unity does not serialize the
 * Dictionary itself. Given an owner, it registers every NamedValue field of the owner under a name
 * made from the field name (see NameCreationRules).
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Encapsulate some named key/value logic into a NamedValueRegistry.
/// </summary>
[Serializable]
public class NamedValueRegistry : INamedValueRegistry {
	/// <summary>
	/// How names are made for an owner's fields. With no flag, "m_board_name_value" gives
	/// "board_name_value". NVR_COMPONENT_NAMING_WITH_CLASS_NAME puts the owner's class name and a
	/// dot in front; NVR_CLIP_CLASS_NAME drops a trailing "UI" from that class name, so
	/// PuzzleScrollPanelUI gives "PuzzleScrollPanel.board_name_value". Array elements get "_" and
	/// their index added.
	/// </summary>
	[Flags]
	public enum NameCreationRules
	{
		NVR_FIELD_NAMING = 0,
		NVR_COMPONENT_NAMING_WITH_CLASS_NAME = 1,
		NVR_CLIP_CLASS_NAME = 2
	}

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
		m_values = new Dictionary<string, NamedValue>();
		m_keys = new string[0];
	}

	/// <summary>
	/// Registers the NamedValue fields owner holds now; a null owner gives an empty registry.
	/// </summary>
	public NamedValueRegistry(object owner) : this()
	{
		if (owner != null)
		{
			register_value(owner, NameCreationRules.NVR_FIELD_NAMING);
		}
	}

	public void register_value(string name, NamedValue value_in)
	{
		m_values[name] = value_in;
		debug_update_keys();
	}

	/// <summary>
	/// Registers every NamedValue field, and every element of a NamedValue array field, of owner.
	/// </summary>
	public void register_value(object owner, NameCreationRules rules)
	{
		string prefix = string.Empty;
		if ((rules & NameCreationRules.NVR_COMPONENT_NAMING_WITH_CLASS_NAME) != 0)
		{
			string class_name = owner.GetType().Name;
			if ((rules & NameCreationRules.NVR_CLIP_CLASS_NAME) != 0 && class_name.EndsWith("UI"))
			{
				class_name = class_name.Substring(0, class_name.Length - 2);
			}
			prefix = class_name + ".";
		}

		const BindingFlags FLAGS = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		for (Type type = owner.GetType(); type != null; type = type.BaseType)
		{
			foreach (FieldInfo field in type.GetFields(FLAGS | BindingFlags.DeclaredOnly))
			{
				string name = prefix + (field.Name.StartsWith("m_") ? field.Name.Substring(2) : field.Name);
				object field_value = field.GetValue(owner);

				NamedValue named_value = field_value as NamedValue;
				if (named_value != null)
				{
					register_value(name, named_value);
				}

				NamedValue[] named_values = field_value as NamedValue[];
				if (named_values != null)
				{
					for (int i = 0; i < named_values.Length; ++i)
					{
						if (named_values[i] != null)
						{
							register_value(name + "_" + i, named_values[i]);
						}
					}
				}
			}
		}
	}

	public NamedValue get_named_value(string name)
	{
		NamedValue value_out = null;
		if (name != null)
		{
			m_values.TryGetValue(name, out value_out);
		}

		return value_out;
	}

	/// <summary>
	/// The current value of the SmartValue&lt;T&gt; registered as name; default(T) when there is none.
	/// </summary>
	public T get_named_value<T>(string name) where T : IComparable
	{
		SmartValue<T> smart_value;
		return get_value(name, out smart_value) ? smart_value.Value : default(T);
	}

	public bool get_value<T>(string name, out SmartValue<T> value_out) where T : IComparable
	{
		value_out = get_named_value(name) as SmartValue<T>;

		return value_out != null;
	}

	/// <summary>
	/// The string value registered as name, made and registered first when there is none.
	/// </summary>
	public SmartValue<string> GetSmartValue(string name)
	{
		SmartValue<string> value_out;
		if (!get_value(name, out value_out))
		{
			value_out = new SmartValue<string>(name, string.Empty);
			register_value(name, value_out);
		}

		return value_out;
	}
	
	public void clear_values()
	{
		m_values.Clear();
		debug_update_keys();
	}

	/// <summary>
	/// Disconnects every registered value, so its listeners let go, and empties the registry.
	/// </summary>
	public void discard_all()
	{
		foreach (NamedValue value_in in new List<NamedValue>(m_values.Values))
		{
			value_in.disconnect();
		}
		clear_values();
	}
    
    public void output_debug_info()
    {
		foreach (string key in m_keys)
		{
			Debug.Log("NamedValueRegistry: " + key + " = " + m_values[key]);
		}
	}
    
    private void debug_update_keys()
    {
		m_keys = new string[m_values.Count];
		m_values.Keys.CopyTo(m_keys, 0);
	}
}
