/*
 * A component that implements INamedValueRegistry explicitly around a plain NamedValueRegistry, so
 * a registry can live on a GameObject; its methods are reachable only through the interface.
 */
using UnityEngine;

/// <summary>
/// Implement a NamedValueRegistry component.
/// </summary>
public class NamedValueRegistryComponent : MonoBehaviour, INamedValueRegistry {
	private NamedValueRegistry m_named_values;

    void INamedValueRegistry.register_value(string name, NamedValue value_in)
	{
	}
    
    void INamedValueRegistry.output_debug_info()
    {
    }
}
