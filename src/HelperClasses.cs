/*
 * Serializable pairs that tie a value to an aspect ratio, so the inspector can give different
 * values per aspect ratio.
 */
using UnityEngine;

[System.Serializable]
public class AspectSpecificValueFloat
{
    [SerializeField]
    public MPTKAspectRatio m_aspect_ratio;
    [SerializeField]
    public float m_value;
}

[System.Serializable]
public class AspectSpecificValueVector2
{
    [SerializeField]
    public MPTKAspectRatio m_aspect_ratio;
}
