using UnityEngine;

// Value textfield binding is a component that binds a named value, expected to be an integer, to a ui widget.
// It shows the value of the nearest named value registry above (an int or a string) between its prefix and postfix.
//
[RequireComponent(typeof(UILabel))]
public class ValueTextFieldBinding : MonoBehaviour
{
    [SerializeField]
    private string m_named_value;
    [SerializeField]
    private string m_prefix;
    [SerializeField]
    private string m_postfix;    
    
    private INamedValueRegistry m_value_registry;
    private UILabel m_cached_ui_label;
    private SmartValue<int> m_int_value;
    private SmartValue<string> m_string_value;
    
    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    private void validity_checks()
    {
    }
    
    /// <summary>
    /// Awake is called when the script instance is being loaded.
    /// </summary>
    private void Awake()
    {
        validity_checks();
        m_cached_ui_label = GetComponent<UILabel>();
    }
    
    /// <summary>
    /// OnDestroy is called when the script is destroyed by server or otherwise.
    /// </summary>
    private void OnDestroy()
    {
        if (m_int_value != null)
        {
            on_int_value_disconnect_listener(m_int_value);
        }
        if (m_string_value != null)
        {
            on_string_value_disconnect_listener(m_string_value);
        }
    }
    
    private void on_int_value_changed_listener(SmartValue<int> value_in)
    {
        set_text();
    }
    
    private void on_int_value_disconnect_listener(SmartValue<int> value_in)
    {
        value_in.on_changed_event -= on_int_value_changed_listener;
        m_int_value = null;
    }
    
    private void on_string_value_changed_listener(SmartValue<string> value_in)
    {
        set_text();
    }
    
    private void on_string_value_disconnect_listener(SmartValue<string> value_in)
    {
        value_in.on_changed_event -= on_string_value_changed_listener;
        m_string_value = null;
    }
    
    private void set_text()
    {
        string value = (m_int_value != null) ? m_int_value.Value.ToString() : m_string_value.Value;
        m_cached_ui_label.text = m_prefix + value + m_postfix;
    }
    
    /// <summary>
    /// Update is called every frame, if the MonoBehaviour is enabled.
    /// </summary>
    private void Update()
    {
        // The value is found in the registry above once it is registered there.
        if (m_int_value == null && m_string_value == null)
        {
            INamedValueRegistry[] registries = GetComponentsInParent<INamedValueRegistry>(true);
            m_value_registry = (registries.Length > 0) ? registries[0] : null;
            NamedValue value = (m_value_registry != null) ? m_value_registry.get_named_value(m_named_value) : null;
            m_int_value = value as SmartValue<int>;
            m_string_value = (value is StringNamedValue) ? ((StringNamedValue)value).SmartValue : value as SmartValue<string>;
            if (m_int_value != null)
            {
                m_int_value.on_changed_event += on_int_value_changed_listener;
                set_text();
            }
            else if (m_string_value != null)
            {
                m_string_value.on_changed_event += on_string_value_changed_listener;
                set_text();
            }
        }
    }
}
