/*
 * Once a second, sets the rigidbody's mass and angular drag from the object's z position, by
 * interpolating between the constants below. At z 0.0899 or above, the mass is 17 and the drag 15.
 * The drag reaches 5 at z -1.798, and the mass reaches 6 at z -2.012 or below.
 */
using System.Collections;
using UnityEngine;

public partial class RidePieceBehavior : MonoBehaviour
{
    /// <summary>
    /// Mass is 17 at this z and 6 at MASS_END_POSITION. Lower z values count as further along.
    /// </summary>
    private const float MASS_START_POSITION = 0.0898982f;
    private const float MASS_END_POSITION = -2.011883f;
    
    private const float STARTING_MASS = 17f;
    private const float ENDING_MASS = 6f;

    /// <summary>
    /// A smaller span than the mass uses, so the angular drag bottoms out before the mass does.
    /// </summary>
    private const float DRAG_ENDING_POSITION = -1.798442f;

    private const float ANGULAR_DRAG_START = 15f;
    private const float ANGULAR_DRAG_END = 5f;

    private const float MIN_MASS = 0.1f;

    private const float RIDE_PIECE_PHYSICS_UPDATE_INTERVAL = 1f;

    private Transform m_transform;
    private Rigidbody m_rigid_body;
    
    private void Awake()
    {
        // The object needs a Rigidbody, because update_physics writes to it every second.
        m_transform = this.GetComponent<Transform>();
        m_rigid_body = this.GetComponent<Rigidbody>();
    }

    private void Start()
    {
        // Unity stops this coroutine when the GameObject is deactivated or destroyed.
        StartCoroutine(timing_wrapper_for_slow_update_physics());
    }
    
    private IEnumerator timing_wrapper_for_slow_update_physics()
    {
        while (true)
        {
            // Waits before the first update, so the physics values first change one second after
            // Start.
            yield return new WaitForSeconds(RIDE_PIECE_PHYSICS_UPDATE_INTERVAL);
            
            update_physics();
        }
    }

    /// <summary>
    /// The further the piece has been pushed towards the front of the board, the lighter it gets and
    /// the less it resists turning.
    /// </summary>
    private void update_physics()
    {
        float z = m_transform.position.z;

        // InverseLerp clamps to the range 0 to 1. For example, z -0.961, about halfway, gives t
        // 0.5 and a mass of 11.5.
        float mass_t = Mathf.InverseLerp(MASS_START_POSITION, MASS_END_POSITION, z);
        m_rigid_body.mass = Mathf.Max(MIN_MASS, Mathf.Lerp(STARTING_MASS, ENDING_MASS, mass_t));

        // The drag uses its own end point, so z -1.798 gives t 1 and a drag of 5, while the mass
        // is still above 6 there.
        float drag_t = Mathf.InverseLerp(MASS_START_POSITION, DRAG_ENDING_POSITION, z);
        m_rigid_body.angularDrag = Mathf.Lerp(ANGULAR_DRAG_START, ANGULAR_DRAG_END, drag_t);
    }
}
