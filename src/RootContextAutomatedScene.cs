using UnityEngine;
using EZData;

// RootContext<TYPE> is a Root Context specific to the automated scene controller
//
public class RootContextAutomatedScene : Context 
{
    private MonoBehaviour m_view_model  = null;
    
    // Constructor for Context object
    public RootContextAutomatedScene( MonoBehaviour viewModel )
    {
        m_view_model = viewModel;  
    }
    
    public MonoBehaviour ViewModelAutomatedScene
    {
        set
        {
        }
    }
}
