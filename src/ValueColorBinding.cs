using UnityEngine;

// Value color binding is a component that binds a named value, expected to be a comparable color, to a UI widget.
//
[RequireComponent(typeof(UIWidget))]
public class ValueColorBinding : MonoBehaviour
{
    [SerializeField]
    private string m_named_value;
    
    private INamedValueRegistry m_value_registry;
    private UIWidget m_cached_ui_widget;
    private SmartValue<ComparableColor> m_color_value;
    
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
    
    private void on_color_value_changed_listener(SmartValue<ComparableColor> value_in)
    {
    }
    
    private void on_color_value_disconnect_listener(SmartValue<ComparableColor> value_in)
    {
    }
    
    private void set_color()
    {
    }
    
    /// <summary>
    /// Update is called every frame, if the MonoBehaviour is enabled.
    /// </summary>
    private void Update()
    {
    }
}
