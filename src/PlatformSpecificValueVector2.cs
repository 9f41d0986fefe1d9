using UnityEngine;
using System;

/// <summary>
/// Creates Platform specific vector2
/// </summary>
[Serializable]
public class PlatformSpecificValueVector2
{
    /// <summary>
    /// Platform in enumeration
    /// </summary>
    [SerializeField] public Platform m_Platform = Platform.Standalone;

}
