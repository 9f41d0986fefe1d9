/*
 * A component whose static entry points apply an array of RigidBodySetting to a Rigidbody, or
 * apply one setting for a duration, alongside a static slot for a single instance.
 */
using UnityEngine;

/// <summary>
/// Applies state changes defined in rigidbodysettings class to a rigidbody
/// </summary>
public class RigidBodySettingsApplier : MonoBehaviour 
{
	public RigidBodySettingsApplier()
    {
    }

	/// <summary>
	/// Static, so one slot serves all instances and the static methods; it is null until assigned.
	/// </summary>
	static RigidBodySettingsApplier s_instance = null;

    private void Awake()
    {
    }

    /// <summary>
    /// Uses a state modifier to effect something in rigidbody, and restore it after a duration elapses
    /// </summary>
    /// <param name="rigid_body"></param>
    /// <param name="rigid_body_setting"></param>
    /// <param name="duration"></param>
    public static void apply_temporary_setting(Rigidbody rigid_body, RigidBodySetting rigid_body_setting, float duration)
    {
    }

    /// <summary>
    /// Applys state modifiers to rigidbody in run-time
    /// </summary>
    /// <param name="rigid_body"></param>
    /// <param name="rigid_body_settings"></param>
    public static void apply(Rigidbody rigid_body, RigidBodySetting[] rigid_body_settings)
    {
    }
}
