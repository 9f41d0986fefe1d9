/*
 * A component that implements INamedValueRegistry explicitly around a plain NamedValueRegistry, so
 * a registry can live on a GameObject; its methods are reachable only through the interface.
 */
using UnityEngine;

/// <summary>
/// Implement a NamedValueRegistry component.
/// </summary>
public class NamedValueRegistryComponent : MonoBehaviour, INamedValueRegistry {
    private NamedValueRegistry m_named_values = new NamedValueRegistry();

    void INamedValueRegistry.register_value(string name, NamedValue value_in)
	{
        m_named_values.register_value(name, value_in);
    }

    NamedValue INamedValueRegistry.get_named_value(string name)
    {
        return m_named_values.get_named_value(name);
    }

    T INamedValueRegistry.get_named_value<T>(string name)
    {
        return m_named_values.get_named_value<T>(name);
	}
    
    void INamedValueRegistry.output_debug_info()
    {
        m_named_values.output_debug_info();
    }
}
