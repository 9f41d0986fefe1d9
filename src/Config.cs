using UnityEngine;
using System;

/////////////////////////////////
// v2 Config Class
/////////////////////////////////
public static class Config
{
    // Distribution Enum flags to denote which platform
    public enum DistributionType
    {
        Invalid                 = 0,
        iPhone                  = 1 << 1,
        iPhonePro               = 1 << 2,
        iPad                    = 1 << 3,
        iPadPro                 = 1 << 4,
        Google                  = 1 << 5,
        Amazon                  = 1 << 6,
        Debug                   = 1 << 10,
        EXPRESSION              = 1 << 11,   // Shown or hidden by the A/B test the player is in.

        AllAttributes           = Debug,

        AllPlatforms            = iPhone | iPhonePro | iPad | iPadPro | Google | Amazon,

        iOS                     = iPhone | iPhonePro | iPad | iPadPro,
        Android                 = Google | Amazon,

        Free                    = iPhone | iPad | Amazon | Google,
        Pro                     = iPhonePro | iPadPro,
    }

    private const DistributionType IS_DEBUG_FLAG = DistributionType.Invalid;

    /// <summary>
    /// Seconds of the regen timer: the time between two regenerated coins while the game runs. Set when it starts.
    /// </summary>
    public static float cross_session_regen_timer_delay = 0.0f;

    /// <summary>
    /// Whether the daily prize spawn also happens while the player is offline.
    /// </summary>
    public static bool per_day_prizespawn_when_offline = false;

    /// <summary>
    /// Whether the A/B test shows the tilt (in-game) screen rather than the profile screen.
    /// </summary>
    public static bool should_show_tilt = false;

    private static readonly System.Collections.Generic.Dictionary<string, bool> s_patch_booleans =
        new System.Collections.Generic.Dictionary<string, bool>();

    /// <summary>
    /// The boolean patched in under the key, or default_value when none was.
    /// </summary>
    public static bool patch_boolean(string patch_key, bool default_value)
    {
        bool value;

        if (s_patch_booleans.TryGetValue(patch_key, out value))
        {
            return value;
        }

        return default_value;
    }
}
