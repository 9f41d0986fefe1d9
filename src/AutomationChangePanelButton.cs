/*
 * A Unity button component that holds a panel index set in the inspector.
 */
using UnityEngine;

public class AutomationChangePanelButton : MonoBehaviour 
{
    [SerializeField]
    private int m_panel_index;
    
    private void OnClick()
    {
    }
}
