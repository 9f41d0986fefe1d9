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
    public ComparableColor(Color color)
    {
    }

    public Color Color
    {
        set {}
    }


}
