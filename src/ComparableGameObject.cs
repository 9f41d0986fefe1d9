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
        m_game_object = game_object;
    }

    public GameObject GameObject
    {
        set { m_game_object = value; }
    }

    /// <summary>
    /// A GameObject can be given wherever a ComparableGameObject is wanted, e.g. as a SmartValue's
    /// value.
    /// </summary>
    public static implicit operator ComparableGameObject(GameObject game_object)
    {
        return new ComparableGameObject(game_object);
    }

    /// <summary>
    /// 0 when both wrap the same GameObject; otherwise ordered by instance id, with anything that
    /// is not a ComparableGameObject first.
    /// </summary>
    public int CompareTo(object other)
    {
        ComparableGameObject other_object = other as ComparableGameObject;
        if (other_object == null)
        {
            return 1;
        }
        if ((object)m_game_object == (object)other_object.m_game_object)
        {
            return 0;
        }

        int id = ((object)m_game_object != null) ? m_game_object.GetInstanceID() : 0;
        int other_id = ((object)other_object.m_game_object != null) ? other_object.m_game_object.GetInstanceID() : 0;

        return (id != other_id) ? id.CompareTo(other_id) : 1;
    }

}
