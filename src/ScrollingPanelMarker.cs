using UnityEngine;

// Represents a position within a panel that can be scrolled to.
//
public class ScrollingPanelMarker : MonoBehaviour
{
    public enum MarkerType
    {
        Invalid,        // invalid
        NamedPosition,  // a named position in a panel which the panel can scroll to
        FullStopTop,    // the top most boundary of the panel
        FullStopBottom  // the bottom most boundary of the panel
    }
    
    [SerializeField]
    private string m_target_name;

    [SerializeField]
    private MarkerType m_type;

    public string TargetName
    {
        set
        {
        }
    }

    public MarkerType Type
    {
        set
        {
            m_type = value;
        }
    }

    public Vector2 Position
    {
        set
        {
        }
    }

    private void Awake()
    {
    }

    private void Update()
    {
    }
}
