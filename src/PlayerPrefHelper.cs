/*
 * Static helpers that store a transform's position, rotation and scale as nine float entries in
 * Unity's PlayerPrefs and read them back. save_transform and load_transform cover all three parts,
 * while the narrower methods handle one part each.
 */
using UnityEngine;

/// <summary>
/// Helper class for Transform component that serializes all local values for
/// position, rotation, and scale.
/// </summary>
public static class PlayerPrefHelper
{
    /// <summary>
    /// Each suffix marks one axis of one part; nine distinct suffixes keep the nine floats from
    /// overwriting each other under a shared base string.
    /// </summary>
    private const string POSITION_X_SAVE_KEY_SUFFIX = "_TX";
    private const string POSITION_Y_SAVE_KEY_SUFFIX = "_TY";
    private const string POSITION_Z_SAVE_KEY_SUFFIX = "_TZ";
    
    private const string ROTATION_X_SAVE_KEY_SUFFIX = "_RX";
    private const string ROTATION_Y_SAVE_KEY_SUFFIX = "_RY";
    private const string ROTATION_Z_SAVE_KEY_SUFFIX = "_RZ";
    
    private const string SCALE_X_SAVE_KEY_SUFFIX = "_SX";
    private const string SCALE_Y_SAVE_KEY_SUFFIX = "_SY";
    private const string SCALE_Z_SAVE_KEY_SUFFIX = "_SZ";

    public static void save_transform(Transform transform, string save_key_base_string)
    {
        save_position(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z, save_key_base_string);
        save_rotation(transform.localEulerAngles.x, transform.localEulerAngles.y, transform.localEulerAngles.z, save_key_base_string);
        save_scale(transform.localScale.x, transform.localScale.y, transform.localScale.z, save_key_base_string);
    }

    /// <summary>
    /// Takes raw floats, so a position can be saved without a Transform at hand.
    /// </summary>
    public static void save_position(float position_x, float position_y, float position_z, string save_key_base_string)
    {
        PlayerPrefs.SetFloat(save_key_base_string + POSITION_X_SAVE_KEY_SUFFIX, position_x);
        PlayerPrefs.SetFloat(save_key_base_string + POSITION_Y_SAVE_KEY_SUFFIX, position_y);
        PlayerPrefs.SetFloat(save_key_base_string + POSITION_Z_SAVE_KEY_SUFFIX, position_z);
    }

    public static void save_rotation(float rotation_x, float rotation_y, float rotation_z, string save_key_base_string)
    {
        PlayerPrefs.SetFloat(save_key_base_string + ROTATION_X_SAVE_KEY_SUFFIX, rotation_x);
        PlayerPrefs.SetFloat(save_key_base_string + ROTATION_Y_SAVE_KEY_SUFFIX, rotation_y);
        PlayerPrefs.SetFloat(save_key_base_string + ROTATION_Z_SAVE_KEY_SUFFIX, rotation_z);
    }

    public static void save_scale(float scale_x, float scale_y, float scale_z, string save_key_base_string)
    {
        PlayerPrefs.SetFloat(save_key_base_string + SCALE_X_SAVE_KEY_SUFFIX, scale_x);
        PlayerPrefs.SetFloat(save_key_base_string + SCALE_Y_SAVE_KEY_SUFFIX, scale_y);
        PlayerPrefs.SetFloat(save_key_base_string + SCALE_Z_SAVE_KEY_SUFFIX, scale_z);
    }
    
    /// <summary>
    /// Transform is a reference type, so ref only allows the caller's variable to be replaced; its
    /// position, rotation and scale can be changed without ref.
    /// </summary>
    public static void load_transform(ref Transform transform, string save_key_base_string)
    {
        load_transform_position(ref transform, save_key_base_string);
        load_transform_rotation(ref transform, save_key_base_string);
        load_transform_scale(ref transform, save_key_base_string);
    }

    public static void load_transform_position(ref Transform transform, string save_key_base_string)
    {
        Vector3 position = transform.localPosition;
        transform.localPosition = new Vector3(PlayerPrefs.GetFloat(save_key_base_string + POSITION_X_SAVE_KEY_SUFFIX, position.x),
                                              PlayerPrefs.GetFloat(save_key_base_string + POSITION_Y_SAVE_KEY_SUFFIX, position.y),
                                              PlayerPrefs.GetFloat(save_key_base_string + POSITION_Z_SAVE_KEY_SUFFIX, position.z));
    }

    public static void load_transform_rotation(ref Transform transform, string save_key_base_string)
    {
        Vector3 rotation = transform.localEulerAngles;
        transform.localEulerAngles = new Vector3(PlayerPrefs.GetFloat(save_key_base_string + ROTATION_X_SAVE_KEY_SUFFIX, rotation.x),
                                                 PlayerPrefs.GetFloat(save_key_base_string + ROTATION_Y_SAVE_KEY_SUFFIX, rotation.y),
                                                 PlayerPrefs.GetFloat(save_key_base_string + ROTATION_Z_SAVE_KEY_SUFFIX, rotation.z));
    }

    public static void load_transform_scale(ref Transform transform, string save_key_base_string)
    {
        Vector3 scale = transform.localScale;
        transform.localScale = new Vector3(PlayerPrefs.GetFloat(save_key_base_string + SCALE_X_SAVE_KEY_SUFFIX, scale.x),
                                           PlayerPrefs.GetFloat(save_key_base_string + SCALE_Y_SAVE_KEY_SUFFIX, scale.y),
                                           PlayerPrefs.GetFloat(save_key_base_string + SCALE_Z_SAVE_KEY_SUFFIX, scale.z));
    }
}
