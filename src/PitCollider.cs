/*
 * Caches its transform and, on init, stores the bonus system and branches on platform. The iPhone
 * player runs a setup that returns at once. Every other platform runs a setup that logs an error
 * when the bonus system is null and otherwise returns. Neither setup changes the collider.
 */
using UnityEngine;

public class PitCollider : MonoBehaviour
{
	// This pit collider position value is used for the reduced prize loss bonus
	private const float REDUCED_PRIZE_LOSS_PIT_COLLIDER_POSITION_X = -0.101048f;

	private const float NORMAL_PIT_COLLIDER_BASE_POSITION_X = 0.08f;
	private const float NORMAL_PIT_COLLIDER_POSITION_X_MULTIPLIER = 0.012f;
	private const float NORMAL_PIT_COLLIDER_MAX_POSITION_X = 0.1f;
	private const int REDUCED_PRIZE_LOSS_PIT_COLLIDER_MAX_PLAYER_LEVEL = 6;

	private Transform m_cached_transform;
	private BonusSystem m_bonus_system;

	private void Awake()
	{
		this.m_cached_transform = this.transform;
		return;
	} // Awake()

	public void init(BonusSystem bonus_system)
	{
		this.m_bonus_system = bonus_system;
		// Only the iPhone player takes the first branch. iPad, Android and the editor all take the
		// second.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			this.setup_pit_collider_position_iphone();
		}
		else
		{
			this.setup_pit_collider_position_ipad();
		} // if-else
		return;
	} // init()

	private void setup_pit_collider_position_iphone()
	{
		return;
	} // setup_pit_collider_position_iphone()

	private void setup_pit_collider_position_ipad()
	{
		// A null bonus system is logged as an error. No exception is thrown.
		if (this.m_bonus_system == null)
		{
			Debug.LogError("ERROR: Pit collider setup_pit_collider_position_ipad() failed, m_bonus_system is null!");
			return;
		} // if

		return;
	} // setup_pit_collider_position_ipad()
} // public class PitCollider : MonoBehaviour
