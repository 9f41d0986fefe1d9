/*
 * A serializable pair of a SettingType and a string value, which set_setting applies to a
 * Rigidbody; the enum names Rigidbody properties from Mass through Constraints.
 */
using UnityEngine;

/// <summary>
/// Serializable class for abstractig rigidbody state
/// Accessed and used by RigidBodySettingApplier to apply state changes rigidbody in run-time
/// </summary>
[System.Serializable]
public class RigidBodySetting
{
    /// <summary>
    /// Rigid Body setting Enum
    /// </summary>
    [System.Serializable]
    public enum SettingType
    {
        /// <summary>
        /// Unity saves enum fields as their integer values, so inserting a member above others
        /// shifts every stored setting after it.
        /// </summary>
        Default,
        Mass,
        Drag,
        AngularDrag,
        UseGravity,
        IsKinematic,
        Interpolate,
        CollisionDetection,
        Constraints,
    }

    [SerializeField] private SettingType m_type;
    [SerializeField] private string m_value;

    public SettingType Type { private set; get; }
    public string Value { private set; get; }

    /// <summary>
    /// Applies the setting by forwarding to corresponding variabes in rigidbody
    /// </summary>
    /// <param name="rigid_body"></param>
    /// <param name="setting"></param>
    public static void set_setting(Rigidbody rigid_body, RigidBodySetting setting)
    {
    }
}
