/*
 * A component tied to the accelerometer, with a 16-entry direction buffer and a static
 * PrizeRotation that only this class can set. Screen changes reach it through
 * on_before_screen_change_event_listener, and reset_accelerometer is public so outside code can
 * call it.
 */
using UnityEngine;

/// <summary>
/// Improvement: Battery Use:Using an Update() per frame to poll data is battery inefficient.
/// The current design however, is considered at very large tradeoff because do not update()
/// script aproach intoduces complexity in code.
/// Additinally Accelerometer accessing is a costing operation which also affects battery.
/// </summary>
public class RotatingPrizes : MonoBehaviour
{
	/// <summary>
	/// The maximum roatation for the Prize holder representing coin
	/// </summary>
	private const float MAXIMUM_ROTATION = 60.0f;
	private const int DIRECTION_BUFFER_SIZE = 16;
	
    /// <summary>
    /// Static with a private setter: a single value shared by every reader and written only by
    /// RotatingPrizes.
    /// </summary>
    public static Vector3 PrizeRotation { private set; get; }
	
	/// <summary>
	/// Index into the direction buffer; valid values run from 0 to DIRECTION_BUFFER_SIZE minus 1,
	/// that is, 0 to 15.
	/// </summary>
	private int m_current_accelerometer_buffer_index = 0;

    static RotatingPrizes()
    {}

    public RotatingPrizes()
    {
    }

    private void Start ()
    {
    }

	private void initialize()
	{
    }
    
    private void on_before_screen_change_event_listener(ScreenType screen_before_change, ScreenType screen_after_change, bool forced_transition)
    {
    }

    public void reset_accelerometer()
    {
    }

    private void Update () 
    {
	}
    
    private void update_acceleration_buffer()
    {
    }
    
    private void process_new_acceleration_data(Vector3 acceleration_values)
    {
    }
    
    /// <summary>
    /// A ref parameter, so the clamped result is written back into the caller's variable rather
    /// than returned.
    /// </summary>
    private void clamp_acceleration_value(ref float acceleration_value)
    {
    }
}
