using System.Collections.Generic;
using UnityEngine;

public class CallbackRegistry : ICallbackRegistry
{
    private Dictionary<string,CallbackRegistryDelegate> m_callbacks;

    public CallbackRegistry()
    {
        m_callbacks = new Dictionary<string,CallbackRegistryDelegate>();
    }

    public void register_callback( string name, CallbackRegistryDelegate callback )
    {
    }
}
