/*
 * A component that holds the prize's starting rotation, a cached transform, its particle systems
 * and a rotating flag; the popup reference is static, so one set_handlers call serves every
 * instance.
 */
using UnityEngine;

/// <summary>
/// Rotates the coin for the tutorial popup.
/// It updates the coin rotation based on elapsed time,
/// instead of against framerate.
/// </summary>
public class TutorialPrizeRotation : MonoBehaviour
{
	/// <summary>
	/// At 90 degrees per second, a full 360-degree turn takes 4 seconds.
	/// </summary>
	private const float DEGREES_ROTATED_PER_SECOND = 90.0f;
	
	private Quaternion m_initial_rotation;
	private Transform m_transform_reference;

	private ParticleSystem[] m_particle_systems;

	// bool values
	private bool m_is_prize_rotating;

	private static TutorialPopup s_tutorial_popup_ref = null;

    /// <summary>
    /// Call to set reference to the tutorial popup. 
    /// Tutorial popup must call this at least once before this class can be used.
    /// </summary>
    public static void set_handlers(TutorialPopup tutorial_popup)
    {
    }
    
    public TutorialPrizeRotation()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void play_particle_effects(bool play)
    {
    }
}
