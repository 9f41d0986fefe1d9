/*
 * Moves the pusher back and forth along local z between m_min_z and m_max_z in each physics step.
 * It sets the Rigidbody's velocity rather than its position and clears any spin.
 */
using UnityEngine;
using System.Diagnostics;

[RequireComponent(typeof(Rigidbody))]
public class Plow : MonoBehaviour
{
	private enum PlowState
	{
		Backward,
		Forward
	}
	
	[SerializeField] private float m_speed;
	[SerializeField] private float m_max_z;
	[SerializeField] private float m_min_z;

	private Transform m_cached_transform;
	private Rigidbody m_cached_rigidbody;
	/// <summary>
	/// The plow starts out moving toward m_max_z.
	/// </summary>
	private PlowState m_current_state = PlowState.Forward;
	public const float SPEED_MULTIPLIER = 1.05f;

	private void Awake()
	{
		this.m_cached_transform = this.transform;
		this.m_cached_rigidbody = this.GetComponent<Rigidbody>();

		this.validity_checks();

		return;
	} // Awake()

	private void FixedUpdate()
	{
		// Angular velocity is reset every step so that collisions with coins can't turn the plow.
		this.m_cached_rigidbody.angularVelocity = Vector3.zero;

		Vector3 new_position = this.m_cached_transform.localPosition;

		switch (this.m_current_state)
		{
		case PlowState.Backward:
		{
			// Each step moves speed × fixedDeltaTime × 1.05. With a speed of 1 and a 0.02 s step,
			// that is 0.021 units.
			new_position.z += -(this.m_speed * Time.fixedDeltaTime * Plow.SPEED_MULTIPLIER);

			// At a bound the position is clamped and the direction flips, so the plow never passes
			// m_min_z or m_max_z.
			if (new_position.z <= this.m_min_z)
			{
				new_position.z = this.m_min_z;
				this.m_current_state = PlowState.Forward;
			} // if
		} break;
		case PlowState.Forward:
		{
			new_position.z += this.m_speed * Time.fixedDeltaTime * Plow.SPEED_MULTIPLIER;

			if (new_position.z >= this.m_max_z)
			{
				new_position.z = this.m_max_z;
				this.m_current_state = PlowState.Backward;
			} // if
		} break;
		} // switch

		// The step is turned into a velocity, and the Rigidbody moves the plow by it instead of
		// having its position written directly. A 0.021 step at 0.02 s becomes 1.05 units per
		// second.
		Vector3 new_velocity = (new_position - this.m_cached_transform.localPosition) * (1f / Time.fixedDeltaTime);
		this.m_cached_rigidbody.velocity = new_velocity;

		return;
	} // FixedUpdate()

	[Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
		return;
	} // validity_checks()
} // public class Plow : MonoBehaviour
