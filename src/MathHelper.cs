using UnityEngine;

public static class MathHelper
{
    /// A small value for floating point epsilon, in case Mathf.Approximately need 
    /// to be used, to ensure they use a correct epsilon value since its epsilon hardcode is out of date.  
    /// A tiny float value, copying Mathf.Epsilon but which isn't out of date
    private const float FLOAT_EPSILON = 1e-08f;

    /// <summary>
    /// A random int from min_inclusive up to, but not including, max_exclusive.
    /// </summary>
    public static int get_random_int(int min_inclusive, int max_exclusive)
    {
        return Random.Range(min_inclusive, max_exclusive);
    }

    /// <summary>
    /// The value snapped to the nearest whole step of quantum above min, kept within min..max.
    /// </summary>
    public static float smallest_quantum_in_range(float value, float min, float max, float quantum)
    {
        float steps = Mathf.Round((value - min) / quantum);

        return Mathf.Clamp(min + steps * quantum, min, max);
    }
}
