/*
 * Static helpers: time and angle constants, a generic swap, parenting helpers, and debug
 * assertions and logging. UtilityUnitTest holds a small enum and a test entry point that runs only
 * in the editor.
 */
using UnityEngine;

using System;
using System.Collections.Generic;
using System.Diagnostics;

public static class Utility
{
    public static readonly Quaternion QUATERNION_IDENTITY = Quaternion.identity;  // A cached copy since Quaternion.identity can't be accessed outside the main thread
    /// <summary>
    /// These time constants chain together: one day is 24 * 60 * 60 = 86400 seconds.
    /// </summary>
    public const float SECONDS_PER_MINUTE = 60.0f;
    public const float MINUTES_PER_HOUR = 60.0f;
    public const float HOURS_PER_DAY = 24.0f;
    private const float DEGREES_PER_CIRCLE = 360.0f;
    private static readonly List<string> GEN_2_DEVICES = null;

    public static void vibrate() { }

    ////////////////////////////////////
    // Misc
    ////////////////////////////////////
    public static void swap<T>(ref T lhs, ref T rhs)
    {
        // The temporary keeps the old value of lhs before it is overwritten; e.g. lhs 1 and rhs 2
        // end as lhs 2 and rhs 1.
        T tmp = lhs;
        lhs = rhs;
        rhs = tmp;
    }

    ////////////////////////////////////
    // GameObjects and Transforms
    ////////////////////////////////////
    public static void add_child_to_parent(GameObject child, GameObject parent, bool preserve_local_position = false, bool preserve_local_rotation = false, bool preserve_local_scale = false) { }

    /// <summary>
    /// With Conditional("DEBUG"), calls and the evaluation of their arguments are removed from
    /// builds that do not define DEBUG.
    /// </summary>
    [Conditional("DEBUG")]
    public static void debug_assert(bool test_value, object error_message = null, UnityEngine.Object context_object = null) { }
    public static void serialized_field_null_check(UnityEngine.Object object_to_check) { }

    ////////////////////////////////////
    // Logging
    ////////////////////////////////////
    [Conditional("DEBUG")]
    public static void log_detailed(params object[] param_list) { }

    [Conditional("DEBUG")]
    public static void log_detailed_warning(params object[] param_list) { }

    [Conditional("DEBUG")]
    public static void log_detailed_error(params object[] param_list) { }
}

public static class UtilityUnitTest
{
    private enum UnitTestEnum
    {
        Invalid,
        First,
        Second,
        Third,
    }

    /// <summary>
    /// Calls are compiled only when UNITY_EDITOR is defined, so player builds skip the tests.
    /// </summary>
    [Conditional("UNITY_EDITOR")]    
    public static void run() { }
}
