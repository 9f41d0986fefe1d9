using UnityEngine;

// Value Enable Binding (VEB) is a component that enables or disables other components based upon a named user interface setting (e.g. bool).
// Note: you can enable/disable game objects as well as individual components.
//
public class ValueEnableBinding : ValueBoolBinding
{
    [SerializeField]
    private Behaviour[] m_behaviors_to_enable;
    [SerializeField]
    private GameObject[] m_game_objects_to_show; // calls NGUITools.SetActiveSelf
    [SerializeField]
    private GameObject[] m_game_objects_to_activate; // calls NGUITools.SetActive
    [SerializeField]
    private GameObject[] m_game_objects_to_deactivate;

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    private void validity_checks()
    {
    }

    public override void Awake()
    {
        base.Awake();
        validity_checks();        
    }
    
    protected override void trigger_binding(GameObject game_object, bool enabled_status)
    {
    }
}
