/*
 * Wraps a GameObject in an IComparable class, so a scene object can be held as a SmartValue<T>,
 * whose T must be IComparable.
 */
using System;
using UnityEngine;

/// <summary>
/// Wrapper class around UnityEngine.GameObject to make it comparable.
/// </summary>
public partial class ComparableGameObject : IComparable
{
    private GameObject m_game_object;

    public ComparableGameObject(GameObject game_object)
    {
    }

    public GameObject GameObject
    {
        set {}
    }


}
