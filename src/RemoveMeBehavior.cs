/*
 * A component with six private inspector-set flags and an Awake that Unity calls once, on first
 * activation.
 */
using UnityEngine;

public class RemoveMeBehavior : MonoBehaviour
{
    [SerializeField] private bool m_iphone_free;
    [SerializeField] private bool m_iphone_pro;
    [SerializeField] private bool m_ipad_free;
    [SerializeField] private bool m_ipad_pro;
    [SerializeField] private bool m_google;
    [SerializeField] private bool m_amazon;

    public RemoveMeBehavior()
    {
    }

    private void Awake()
    {
    }
}
