/*
 * Tracks one clock's time: a tick count, elapsed seconds and the last delta, along with a minimum
 * and maximum delta clamp, a time scale and a pause flag. It also links to an optional parent
 * clock and a list of child clocks. Ticks, TimeInSeconds and DeltaTime have private setters, so
 * only Clock itself can change them. The clamp, scale and pause properties are write-only and
 * store straight into their fields.
 */
using System.Collections.Generic;
using UnityEngine;

// Use this class to maintain a clock and provide timing-related functionality.
//
public class Clock
{
    private const string TIME_SAVE_KEY_SUFFIX = "_TIME";
    private const string MIN_CLAMP_SAVE_KEY_SUFFIX = "_MIN";
    private const string MAX_CLAMP_SAVE_KEY_SUFFIX = "_MAX";
    private const string TIME_SCALE_SAVE_KEY_SUFFIX = "_SCALE";
    private const string PAUSED_SAVE_KEY_SUFFIX = "_PAUSED";

    private Clock m_parent = null;
    private List<Clock> m_children = new List<Clock>();
    private string m_save_key_base = null;
    private bool m_initialized = false;

    private float m_delta_time_min_clamp;
    private float m_delta_time_max_clamp;
    private float m_time_scale;
    private bool m_is_paused;

    public uint Ticks { private set; get; }
    public float TimeInSeconds { private set; get; }
    public float DeltaTime { private set; get; }
    /// <summary>
    /// Each clamp is stored with no check against the other, so a minimum above the maximum is
    /// accepted.
    /// </summary>
    public float DeltaTimeMinClamp 
    {
        set
        {
            m_delta_time_min_clamp = value;
        }
    }
    public float DeltaTimeMaxClamp 
    {
        set
        {
            m_delta_time_max_clamp = value;
        }
    }
    public float TimeScale 
    {
        set
        {
            m_time_scale = value;
        }
    }
    public bool IsPaused 
    {
        set
        {
            m_is_paused = value;
        }
    }

    public void init( string save_key_base, Clock parent_clock = null )
    {
    }
    
    public void shutdown()
    {
    }

    public void save()
    {
    }
    
    public void load()
    {
    }

    public void advance_time( float delta_seconds )
    {
    }

    public void add_child( Clock child_clock )
    {
    }
    
    public void remove_child( Clock child_clock )
    {
    }
}
