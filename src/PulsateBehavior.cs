/*
 * A component with an interval and minimum and maximum amplitudes set in the inspector, a cached
 * Transform, and an Update that Unity calls every frame while it is enabled.
 */
using System.Diagnostics;
using UnityEngine;

/// <summary>
/// Inspector exposed script to pulsate a GameObject
/// </summary>
public class PulsateBehavior : MonoBehaviour
{
    [SerializeField] private float m_pulse_interval;
    [SerializeField] private float m_min_amplitude;
    [SerializeField] private float m_max_amplitude;

    private Transform m_transform;

    private void Awake()
    {
    }

    [Conditional("UNITY_EDITOR")]
    private void validity_checks()
    {
    }
   
    private void Update()
    {
    }
}
