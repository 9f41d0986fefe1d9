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
        m_callbacks.register_callback(name, callback);
    }

    /// <summary>
    /// Calls the callback registered under the name in the component's own registry.
    /// </summary>
    bool ICallbackRegistry.call(string name, int index, GameObject game_object)
    {
        if (m_callbacks == null)
        {
            return false;
        }

        return m_callbacks.call(name, index, game_object);
    }

    private void Awake()
    {
        m_callbacks = new CallbackRegistry(this, CallbackRegistry.NameCreationRules.CALLBACK_NAMING_CONVENTION_DEFAULT);
    }

    /// <summary>
    /// An on-screen stand-in for the hardware back button.
    /// </summary>
    private void back_button_listener(int index, GameObject button)
    {
        HardwareButtonInputManager.back_button();
    }
}
