using UnityEngine;

// Value Object Binding (VOB) is a component that instantiates a prefab based on a named user interface setting (e.g. Prefab).
//
public class ValueObjectBinding : MonoBehaviour
{
    [SerializeField]
    private string m_named_value;
    [SerializeField]
    private float m_scale_multiplier;
    
    private INamedValueRegistry m_value_registry;
    private SmartValue<ComparableGameObject> m_prefab_value;
    private GameObject m_current_game_object;
    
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
        disconnect_trigger();
    }
    
    private void on_value_changed_listener(SmartValue<ComparableGameObject> value_in)
    {        
        set_object();        
    }
    
    private void on_value_disconnect_listener(SmartValue<ComparableGameObject> value_in)
    {
        disconnect_trigger();
    }

    private void disconnect_trigger()
    {        
        if (m_prefab_value != null)
        {
            m_prefab_value.on_changed_event -= on_value_changed_listener;
            m_prefab_value.on_disconnect_event -= on_value_disconnect_listener;
            m_prefab_value = null;
        }
    }
    
    private void set_object()
    {
    }
    
    /// <summary>
    /// Update is called every frame, if the MonoBehaviour is enabled.
    /// </summary>
    private void Update()
    {
    }
}
