using System.Collections.Generic;
using UnityEngine;

// Simple button handler, used for a single button (generally for special cases).
//
public class SimpleButtonHandler : MonoBehaviour
{
    [SerializeField]
    private float m_max_button_click_distance_nsc;
    
    private GameObject m_down_button;
    private bool m_down_button_canceled;
    
    // Use this for initialization
    private void Start()
    {
    }
    
    // OnDestroy is called when the script is destroyed.
    private void OnDestroy()
    {
    }
    
    // Received from the input manager.  Results here are list of deepest to shallowest touch hits.  Cursor and world list is the same for now.
    public void on_input_manager_touched_event_listener(List<TouchResult> touch_results)
    {             
    }
    
    private void button_down(GameObject touched, bool first_down)
    {
    }
    
    private void button_up(GameObject touched)
    {
    }
    
    private void button_cancel(GameObject touched)
    {
    }

    private void button_click(GameObject touched, bool drag_click)
    {
    }    
}
