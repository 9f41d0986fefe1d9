/*
 * A static test entry point; calls to run are removed wherever UNITY_EDITOR is undefined, so
 * player builds never execute it.
 */
using System.Diagnostics;
using UnityEngine;

public static class ConfigUnitTest
{
    [Conditional("UNITY_EDITOR")]
    public static void run()
    {
    }
}
