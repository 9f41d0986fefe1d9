using System.Collections.Generic;
using UnityEngine;

// Value bool binding is a component that activates, deactivates, enables and disabled Unity components
// dependant upon the value of a named user interface settings (e.g. bool).
//
public class ValueBoolBinding : MonoBehaviour, IDialogCallbacks
{
    private enum ReferenceCheckType
    {
        EqualToReference,
        LessThanReference,
        GreaterThanReference
    }

    [SerializeField]
    private DialogParamType m_parameter; // if set, this trigger value will in fact be a parameter
    [SerializeField]
    private string m_named_value;
    [SerializeField]
    private bool m_invert;
    [SerializeField]
    private ReferenceCheckType m_reference_check_type;
    [SerializeField]
    private float m_reference_value;

    private INamedValueRegistry m_value_registry;
    private SmartValue<bool> m_trigger_value_bool;
    private SmartValue<int> m_trigger_value_int;
    private SmartValue<float> m_trigger_value_float;

    private float m_float_param;
    private bool m_param_has_been_set;
    
    void IDialogCallbacks.on_parameters(Dictionary<DialogParamType, object> param_list)
    {
        if (m_parameter != DialogParamType.Invalid && param_list.ContainsKey(m_parameter))
        {
            object temp = param_list[m_parameter];
            DebugDispatch.assert(temp is int || temp is float, "Dialog parameter " + m_parameter + " must be an int or float");

            if (temp is int)
            {
                m_float_param = (float)(int)temp;
            }
            else
            {
                m_float_param = (float)temp;
            }

            m_param_has_been_set = true;
        }
    }

    void IDialogCallbacks.on_create() { }
    void IDialogCallbacks.on_destroy() { }
    void IDialogCallbacks.on_enable() { }
    void IDialogCallbacks.on_disable() { }    
    void IDialogCallbacks.on_showing() { }
    void IDialogCallbacks.on_shown() { }
    void IDialogCallbacks.on_covering() { }
    void IDialogCallbacks.on_covered() { }
    void IDialogCallbacks.on_uncovering() { }
    void IDialogCallbacks.on_uncovered() { }    
    void IDialogCallbacks.on_hiding() { }
    void IDialogCallbacks.on_hidden() { }    

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    private void validity_checks()
    {
        #if UNITY_EDITOR        
        if (m_parameter == DialogParamType.Invalid && string.IsNullOrEmpty(m_named_value))
        {
            Logger.LogError("ValueBoolBinding (" + gameObject.name + "): " + "Either m_parameter or m_named_value MUST be set in the editor!");
        }
        else if (m_parameter != DialogParamType.Invalid && !string.IsNullOrEmpty(m_named_value))
        {
            Logger.LogError("ValueBoolBinding (" + gameObject.name + "): " + "Only m_parameter OR m_named_value should be set in the editor!");
        }
        #endif
    }

    /// <summary>
    /// Awake is called when the script instance is being loaded.
    /// </summary>
    public virtual void Awake()
    {
        validity_checks();    	
    }
    
    /// <summary>
    /// This function is called when the behaviour becomes disabled or inactive.
    /// </summary>
    private void OnDisable()
    {
        disconnect_trigger();
    }

    /// <summary>
    /// This function is called when the object becomes enabled and active.
    /// </summary>
    private void OnEnable()
    {
    	if (m_parameter == DialogParamType.Invalid)
    	{
            m_value_registry = Service.Get<INamedValueRegistry>();   		
    	}
    }

    /// <summary>
    /// OnDestroy is called when the script is destroyed by server or otherwise.
    /// </summary>
    private void OnDestroy()
    {
        disconnect_trigger();
    }
    
    private void on_value_changed_listener_bool(SmartValue<bool> value_in)
    {
        bool temp = value_in;
        temp = m_invert ? !temp : temp;
        set_value(temp);
    }
    
    private void on_value_disconnect_listener_bool(SmartValue<bool> value_in)
    {
        disconnect_trigger();
    }

    private void on_value_changed_listener_int(SmartValue<int> value_in)
    {
        bool temp;
        switch (m_reference_check_type)
        {
            case ReferenceCheckType.EqualToReference:
                temp = ((int)value_in == m_reference_value);
                break;
            case ReferenceCheckType.LessThanReference:
                temp = ((int)value_in < m_reference_value);
                break;
            default:
                temp = ((int)value_in > m_reference_value);
                break;
        }
        temp = m_invert ? !temp : temp;
        set_value(temp);
    }
    
    private void on_value_disconnect_listener_int(SmartValue<int> value_in)
    {
        disconnect_trigger();
    }
    
    private void on_value_changed_listener_float(SmartValue<float> value_in)
    {
        bool temp;
        switch (m_reference_check_type)
        {
            case ReferenceCheckType.EqualToReference:
                temp = ((float)value_in == m_reference_value);
                break;
            case ReferenceCheckType.LessThanReference:
                temp = ((float)value_in < m_reference_value);
                break;
            default:
                temp = ((float)value_in > m_reference_value);
                break;
        }
        temp = m_invert ? !temp : temp;
        set_value(temp);
    }
    
    private void on_value_disconnect_listener_float(SmartValue<float> value_in)
    {
        disconnect_trigger();
    }

    private void disconnect_trigger()
    {
        if (m_trigger_value_bool != null)
        {
            m_trigger_value_bool.on_changed_event -= on_value_changed_listener_bool;
            m_trigger_value_bool.on_disconnect_event -= on_value_disconnect_listener_bool;
            m_trigger_value_bool = null;
        }

        if (m_trigger_value_int != null)
        {
            m_trigger_value_int.on_changed_event -= on_value_changed_listener_int;
            m_trigger_value_int.on_disconnect_event -= on_value_disconnect_listener_int;
            m_trigger_value_int = null;
        }

        if (m_trigger_value_float != null)
        {
            m_trigger_value_float.on_changed_event -= on_value_changed_listener_float;
            m_trigger_value_float.on_disconnect_event -= on_value_disconnect_listener_float;
            m_trigger_value_float = null;
        }
    }
    
    private void set_value(bool bool_value)
    {
        set_value(gameObject, bool_value);
    }
    
    private void set_value(GameObject game_object, bool bool_value)
    {
        trigger_binding(game_object, bool_value);
    }
    
    protected virtual void trigger_binding(GameObject game_object, bool bool_value)
    {
        Debug.LogWarning("ValueBoolBinding trigger_binding base class invoked, is the derived class missing a call to trigger_binding()?");
    }

    /// <summary>
    /// Update is called every frame, if the MonoBehaviour is enabled.
    /// </summary>
    private void Update()
    {
        // The value is found in the registry (the service's, else the nearest above) once it is registered there.
        if (m_parameter == DialogParamType.Invalid && m_trigger_value_bool == null && m_trigger_value_int == null && m_trigger_value_float == null)
        {
            INamedValueRegistry[] registries = GetComponentsInParent<INamedValueRegistry>(true);
            INamedValueRegistry registry = (m_value_registry != null) ? m_value_registry : (registries.Length > 0) ? registries[0] : null;
            NamedValue value = (registry != null) ? registry.get_named_value(m_named_value) : null;
            m_trigger_value_bool = value as SmartValue<bool>;
            m_trigger_value_int = value as SmartValue<int>;
            m_trigger_value_float = value as SmartValue<float>;
            if (m_trigger_value_bool != null)
            {
                m_trigger_value_bool.on_changed_event += on_value_changed_listener_bool;
                m_trigger_value_bool.on_disconnect_event += on_value_disconnect_listener_bool;
                on_value_changed_listener_bool(m_trigger_value_bool);
            }
            else if (m_trigger_value_int != null)
            {
                m_trigger_value_int.on_changed_event += on_value_changed_listener_int;
                m_trigger_value_int.on_disconnect_event += on_value_disconnect_listener_int;
                on_value_changed_listener_int(m_trigger_value_int);
            }
            else if (m_trigger_value_float != null)
            {
                m_trigger_value_float.on_changed_event += on_value_changed_listener_float;
                m_trigger_value_float.on_disconnect_event += on_value_disconnect_listener_float;
                on_value_changed_listener_float(m_trigger_value_float);
            }
        }
    }
}
