using UnityEngine;
using EZData;

public class ViewModelAutomatedScene : MonoBehaviour 
{
    // Fields
    [SerializeField] private NguiRootContext m_view = null;    
	[SerializeField] private AutomationSetup m_auto_setup = null;    
    private RootContextAutomatedScene m_root_context    = null;
	
    // Awake method that runs when object first loads
    // Set up the connections between view and root context
    private void Awake() 
    {
        validity_checks();

    } //Awake()
    
    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    private void validity_checks()
    {
    }

    // Public property accessors
    public RootContextAutomatedScene RootContext
    {
        set
        {            
        }
    }
    
	public AutomationSetup AutoSetup 
	{
		set
        {
        }
	}    
} //End ViewModel
