/*
 * Wraps a Color in a class that implements IComparable, so a color can serve as T in
 * SmartValue<T>, which only accepts IComparable types.
 */
using System;
using UnityEngine;

/// <summary>
/// Wrapper class around UnityEngine.Color to make it comparable.
/// </summary>
public partial class ComparableColor : IComparable
{
    private Color m_color;

    public ComparableColor(Color color)
    {
        m_color = color;
    }

    public Color Color
    {
        set { m_color = value; }
    }

    /// <summary>
    /// 0 for the same color; otherwise ordered by r, then g, b and a. Anything that is not a
    /// ComparableColor sorts before it.
    /// </summary>
    public int CompareTo(object other)
    {
        ComparableColor other_color = other as ComparableColor;
        if (other_color == null)
        {
            return 1;
        }

        int result = m_color.r.CompareTo(other_color.m_color.r);
        if (result == 0)
        {
            result = m_color.g.CompareTo(other_color.m_color.g);
        }
        if (result == 0)
        {
            result = m_color.b.CompareTo(other_color.m_color.b);
        }
        if (result == 0)
        {
            result = m_color.a.CompareTo(other_color.m_color.a);
        }

        return result;
    }

}
