/*
 * A component that exposes an integer render queue in the inspector, 0 unless set, with a Start
 * hook that Unity calls before the first Update.
 */
using UnityEngine;

/// <summary>
/// Script to easily set renderqueues from inspector
/// </summary>
public class RenderQueueSetter : MonoBehaviour
{
    [SerializeField] private int m_my_renderqueue = 0;

    public RenderQueueSetter()
    {
    }

    private void Start()
    {
    }
}
