/*
 * A serializable pair of a Platform and a float, Standalone and 0 by default, shown as a nested
 * entry when used in an inspector field.
 */
using System;
using UnityEngine;

/// <summary>
/// Platform specific float value
/// </summary>
[Serializable]
public class PlatformSpecificValueFloat
{
    [SerializeField] public Platform m_Platform = Platform.Standalone;
    [SerializeField] public float m_value = 0.0f;
}
