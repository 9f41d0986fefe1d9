/*
 * Samples memory use and frame rate, and keeps a dictionary of named start times for ad hoc
 * timing. All its state is static, so every instance and every static call share one set of
 * figures, and those figures outlive scene changes. The static timer methods are conditional on
 * DEBUG, so calls to them vanish from builds without that symbol.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

/// <summary>
/// Profiling Script.
/// Drop onto the main UI Root Prefab to track
/// memory usage and FPS
/// </summary>
public class GCProfilerScript : MonoBehaviour
{
    ////////////////////////////
    // memory profile
    [SerializeField] private float m_memory_query_time = 3.0f;
    /// <summary>
    /// False by default; a value saved on the component in a scene or prefab takes precedence over
    /// this initializer.
    /// </summary>
    [SerializeField] private bool m_memory_profiling_enabled = false;
    /// <summary>
    /// Static like the fields below, so it is shared by every GCProfilerScript and survives scene
    /// loads.
    /// </summary>
    private static float s_current_memory_query_elapsed_time = 0;
	private static double s_current_memory_usage = 0;
    private static double s_previous_memory_usage = 0;
    /// <summary>
    /// Stored as a double, so byte counts beyond int's roughly 2 GB limit fit without overflow.
    /// </summary>
    private static double s_highest_memory_usage = 0;
    private static double s_change_in_memory = 0;
    
    private void Start()
	{
	}
    
	[Conditional("DEBUG")]
	private void Update()
	{
	}
	
	private void update_memory_usage()
	{
	}
	
	////////////////////////////
    // fps profile
    
	private static int s_fps = 0;
    private static int s_delta_fps = 0;
	private static int s_lowest_fps = 0;
	private static int s_highest_fps = 0;
	private static int s_frame_count = 0;
	private static float s_frame_rate_timer = 0;
	
	private void update_fps()
	{
    }
    
    //////////////////////
    // timer functions

    /// <summary>
    /// running timers
    /// </summary>
    private static Dictionary <string, float> s_running_timers = new Dictionary<string, float>();

    /// <summary>
    /// start timer with given name
    /// </summary>
    [Conditional("DEBUG")]
    public static void start_timer(string timer_name, string log = null)
    {
    }

    /// <summary>
    /// checks timer start time and prints out current time minus start time
    /// </summary>
    /// <param name="timer_name"></param>
    [Conditional("DEBUG")]
    public static void check_timer_current_time(string timer_name, string log = null)
    {
    }

    /// <summary>
    /// end timer with given name and print time elapsed
    /// </summary>
    /// <param name="timer_name"></param>
    [Conditional("DEBUG")]
    public static void end_timer(string timer_name, string log = null)
    {
    }

    /// <summary>
    /// clear given timer by name or all timers if not specified
    /// </summary>
    /// <param name="timer_name"></param>
    [Conditional("DEBUG")]
    public static void clear_timers(string timer_name = "", string log = null)
    {
    }
}
