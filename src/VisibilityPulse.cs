using UnityEngine;

// Visibility Pulse is a component that pulses the visibility of other components
// when the currently selected boolean value becomes 'true'.
//
public class VisibilityPulse : MonoBehaviour
{
    [SerializeField]
    private string m_named_value_trigger; // the value that triggers this visibility pulse
    [SerializeField]
    private float m_interval;
    [SerializeField]
    private float m_duration; // in seconds

    private float m_start_time;
    private INamedValueRegistry m_value_registry;
    private SmartValue<bool> m_trigger_value;
    private bool m_is_pulsing;

    private bool m_last_interval;
    private bool m_current_visible_state;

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

        set_renderer_visible(gameObject, false);
    }
    
    /// <summary>
    /// This function is called when the behaviour becomes disabled or inactive.
    /// </summary>
    private void OnDisable()
    {    
    }

    /// <summary>
    /// OnDestroy is called when the script is destroyed by server or otherwise.
    /// </summary>
    private void OnDestroy()
    {        
        disconnect_trigger();
    }

    private void set_final_state()
    {
    }

    private void on_value_changed_listener(SmartValue<bool> value_in)
    {
        bool temp = value_in;
        if (!m_is_pulsing && temp != false)
        {
            m_start_time = Time.time;
            set_visible(true);
        }
        m_is_pulsing = temp;
    }

    private void on_value_disconnect_listener(SmartValue<bool> value_in)
    {
        disconnect_trigger();
    }

    private void disconnect_trigger()
    {
        if (m_trigger_value != null)
        {
            m_trigger_value.on_changed_event -= on_value_changed_listener;
            m_trigger_value.on_disconnect_event -= on_value_disconnect_listener;
            m_trigger_value = null;
        }
    }

    private void set_visible(bool is_visible)
    {
    }
    
    private void set_visible(GameObject game_object, bool is_visible)
    {
    }
    
	private static void set_renderer_visible(GameObject game_object, bool is_visible)
	{
	}

    private void Update()
    {
    }
}
