/*
 * A registry of named callbacks of the CallbackRegistryDelegate form (index, GameObject). Given an
 * owner, it registers the owner's methods of that form whose names end in "_listener", under the
 * name without that ending ("close_clicked_listener" as "close_clicked"). The dialog hooks
 * on_create .. on_hidden call the callback of the same name, when one is registered.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class CallbackRegistry : ICallbackRegistry
{
    public enum NameCreationRules
    {
        CALLBACK_NAMING_CONVENTION_DEFAULT
    }

    private const string LISTENER_SUFFIX = "_listener";

    private Dictionary<string,CallbackRegistryDelegate> m_callbacks;

    public CallbackRegistry()
    {
        m_callbacks = new Dictionary<string,CallbackRegistryDelegate>();
    }

    public CallbackRegistry(object owner, NameCreationRules rules) : this()
    {
        const BindingFlags FLAGS = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        foreach (MethodInfo method in owner.GetType().GetMethods(FLAGS))
        {
            ParameterInfo[] parameters = method.GetParameters();
            if (method.Name.EndsWith(LISTENER_SUFFIX) && method.ReturnType == typeof(void) && parameters.Length == 2 &&
                parameters[0].ParameterType == typeof(int) && parameters[1].ParameterType == typeof(GameObject))
            {
                string name = method.Name.Substring(0, method.Name.Length - LISTENER_SUFFIX.Length);
                register_callback(name, (CallbackRegistryDelegate)Delegate.CreateDelegate(typeof(CallbackRegistryDelegate), owner, method));
            }
        }
    }

    /// <summary>
    /// Adds callback to those registered as name; all of them run when name is called.
    /// </summary>
    public void register_callback( string name, CallbackRegistryDelegate callback )
    {
        CallbackRegistryDelegate registered;
        m_callbacks.TryGetValue(name, out registered);
        m_callbacks[name] = registered + callback;
    }

    /// <summary>
    /// Runs the callbacks registered as name; false when there are none.
    /// </summary>
    public bool call(string name, int index, GameObject game_object)
    {
        CallbackRegistryDelegate registered;
        if (!m_callbacks.TryGetValue(name, out registered) || registered == null)
        {
            return false;
        }

        registered(index, game_object);

        return true;
    }

    public bool call_callback_no_arg(string name)
    {
        return call(name, 0, null);
    }

    /// <summary>
    /// Calls name for sender. The parameter's value gives the index when it is an int and the
    /// GameObject when it is one or a component; otherwise sender's GameObject is passed.
    /// </summary>
    public bool trigger_callback(string name, Component sender, CallbackRegistryParam param)
    {
        int index = 0;
        GameObject game_object = (sender != null) ? sender.gameObject : null;

        object value = (param != null) ? param.get_value() : null;
        if (value is int)
        {
            index = (int)value;
        }
        else if (value is GameObject)
        {
            game_object = (GameObject)value;
        }
        else if (value is Component)
        {
            game_object = ((Component)value).gameObject;
        }

        return call(name, index, game_object);
    }

    /// <summary>
    /// The dialog's parameters arrive as the index (their count) of the "on_parameters" callback.
    /// </summary>
    public void on_parameters(Dictionary<DialogParamType, object> param_list)
    {
        call("on_parameters", (param_list != null) ? param_list.Count : 0, null);
    }

    public void on_create()     { call_callback_no_arg("on_create"); }
    public void on_destroy()    { call_callback_no_arg("on_destroy"); }
    public void on_enable()     { call_callback_no_arg("on_enable"); }
    public void on_disable()    { call_callback_no_arg("on_disable"); }
    public void on_showing()    { call_callback_no_arg("on_showing"); }
    public void on_shown()      { call_callback_no_arg("on_shown"); }
    public void on_covering()   { call_callback_no_arg("on_covering"); }
    public void on_covered()    { call_callback_no_arg("on_covered"); }
    public void on_uncovering() { call_callback_no_arg("on_uncovering"); }
    public void on_uncovered()  { call_callback_no_arg("on_uncovered"); }
    public void on_hiding()     { call_callback_no_arg("on_hiding"); }
    public void on_hidden()     { call_callback_no_arg("on_hidden"); }
}
