/*
 * Adds Min and Max limits to numeric bindings. Every value written to the property is first
 * clamped into the range, and the bounds are re-registered in Awake before the base setup runs.
 */
using EZData;
using UnityEngine;

// This class is the same as NguiNumericBinding, but it has both lower and upper custom bounds.
// Any value bigger or smaller than these custom bounds will be truncated. 
[System.Serializable]
public abstract class NguiCustomBoundsNumericBinding : NguiNumericBinding
{
    public double Min = double.MinValue;
    public double Max = double.MaxValue;

    abstract protected void ApplyNewCustomBoundsValue(double val);

    // One property per registration key, holding the range Max - Min when it was made.
    readonly System.Collections.Generic.Dictionary<int, Property<double>> _boundsChanges =
        new System.Collections.Generic.Dictionary<int, Property<double>>();

    /// <summary>
    /// The property of this key, made on the first call; calls with the same key share it.
    /// </summary>
    protected Property<double> RegisterBoundsChanges(int key)
    {
        Property<double> bounds;
        if (!_boundsChanges.TryGetValue(key, out bounds))
        {
            bounds = new Property<double>(Max - Min);
            _boundsChanges[key] = bounds;
        }

        return bounds;
    }

    public override void Awake() {
        // Update whenever the min or max change
        RegisterBoundsChanges(int.MaxValue).OnChange += () => SetCustomBoundsNumericValue(GetNumericValue());
        RegisterBoundsChanges(int.MaxValue).OnChange += () => SetCustomBoundsNumericValue(GetNumericValue());

        base.Awake();
    }

    protected virtual void SetCustomBoundsNumericValue(double val)
    {
        if (val < Min)
            val = Min;

        if (val > Max)
            val = Max;

        // For example, Min 2, Max 10 and val 7 give a range of 8, and 2 + 5 % 8 = 7; Max itself stays
        // Max. When Max is not above Min, the range becomes 1.
        var range = Max - Min;
        if (range <= 0)
            range = 1; // Avoid division with 0

        if (val < Max)
            val = Min + (val - Min) % range; // Truncates a value that is either smaller or bigger then the custom bounds

        base.SetNumericValue(val);
    }

    /// <summary>
    /// The subclass receives val as passed in. Only the property write goes through the bounds.
    /// </summary>
    protected sealed override void ApplyNewValue(double val)
    {
        SetCustomBoundsNumericValue(val);
        ApplyNewCustomBoundsValue(val);
    }
}
