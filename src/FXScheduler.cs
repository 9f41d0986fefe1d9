/*
 * A component that holds a prefab, initial delays of 3, 4 and 5 seconds by default, and a 4-second
 * repeat interval. Its Timer is a plain class, not a MonoBehaviour, so Unity never advances it and
 * only calls from this component's Update can.
 */
using System.Diagnostics;
using UnityEngine;

/// <summary>
/// This class will spawn a given prefab at certain delays
/// </summary>
public class FXScheduler : MonoBehaviour
{
    [SerializeField] float[] m_fx_initial_delays = { 3, 4 , 5 };
    [SerializeField] float m_fx_repeat_interval = 4;
    [SerializeField] private GameObject m_fx_prefab = null;

    private GameObject m_instatiated_fx_object;
    
    private Transform m_cached_transform = null;
	
    private Timer m_fx_delay_timer = new Timer();
    /// <summary>
    /// Position in m_fx_initial_delays; valid values run from 0 to the array length minus 1, which
    /// is 0 to 2 with the default three delays.
    /// </summary>
    private int m_current_delay_index = 0;
	
    [Conditional("UNITY_EDITOR")]
    private void validity_checks()
    {
    }
	
    private void Awake()
    {
    }
	
    private void Update()
    {
    }
	
	private void start_next_timer()
	{
	}
	
    private void delayed_effect_creation_listener()
    {
    }
	
    private void create_effect()
    {
    }

}
