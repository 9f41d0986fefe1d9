using UnityEngine;

// Value textfield binding is a component that binds a named value, expected to be an integer, to a ui widget.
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
    }
    
    /// <summary>
    /// OnDestroy is called when the script is destroyed by server or otherwise.
    /// </summary>
    private void OnDestroy()
    {
    }
    
    private void on_int_value_changed_listener(SmartValue<int> value_in)
    {
    }
    
    private void on_int_value_disconnect_listener(SmartValue<int> value_in)
    {
    }
    
    private void on_string_value_changed_listener(SmartValue<string> value_in)
    {
    }
    
    private void on_string_value_disconnect_listener(SmartValue<string> value_in)
    {
    }
    
    private void set_text()
    {
    }
    
    /// <summary>
    /// Update is called every frame, if the MonoBehaviour is enabled.
    /// </summary>
    private void Update()
    {
    }
}
