/*
 * Holds a three-state static bool? (null, true, false) and a static constructor that runs once,
 * before the type is first used.
 */
using UnityEngine;

public class DeviceCapabilities
{
    private static bool? s_can_support_vertex_lit_shaders;

	public DeviceCapabilities()
    {
    }

    static DeviceCapabilities()
    {
    }
}
