/*
 * A component whose only hook is Awake, which Unity runs once when the object is first activated,
 * even if the component itself starts disabled.
 */
using UnityEngine;

/// <summary>
/// Using the "if (m_is_new)" type if checks increaes code complexity.
/// By leveraging the power of the monobheaviors who execute per frame, the new object
/// can announce themselves as new, and stop their announcement after expiration time.
/// Aotid the polling using "if (m_is_new)" statements to reduce complexity in code.
/// </summary>
public class IsNew : MonoBehaviour
{
    /// <summary>
    /// Tag new monobheaviors for 5 secs allows frame rate dips
    /// </summary>
    private const float NEW_ATTRIBUTE_DURATION = 5.0f;

    private void Awake()
    {
    }
}
