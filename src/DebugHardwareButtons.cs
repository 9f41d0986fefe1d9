/*
 * A component that implements ICallbackRegistry explicitly, so register_callback is reachable only
 * through an ICallbackRegistry reference; it keeps its own CallbackRegistry instance.
 */
using UnityEngine;

/// <summary>
/// Script for debugging hardware buttons
/// </summary>
public class DebugHardwareButtons : MonoBehaviour, ICallbackRegistry
{
    private CallbackRegistry m_callbacks;

    void ICallbackRegistry.register_callback(string name, CallbackRegistryDelegate callback)
    {
    }

    private void Awake()
    {
    }
}
