using UnityEngine;

public static class MathHelper
{
    /// A small value for floating point epsilon, in case Mathf.Approximately need 
    /// to be used, to ensure they use a correct epsilon value since its epsilon hardcode is out of date.  
    /// A tiny float value, copying Mathf.Epsilon but which isn't out of date
    private const float FLOAT_EPSILON = 1e-08f;
}
