/*
 * Shakes the camera it sits on while current_shake_level is above None: each frame the camera
 * is moved off its rest position by a random offset that grows with the shake level.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
	private static readonly float[] SHAKE_OFFSET_BY_LEVEL = { 0.0f, 0.01f, 0.02f, 0.035f };

	public ShakeSystem.ShakeLevel current_shake_level = ShakeSystem.ShakeLevel.None;

	private Vector3 m_rest_local_position;

	//==========================================================================

	private void Awake()
	{
		this.m_rest_local_position = this.transform.localPosition;

		return;
	} // Awake()

	//==========================================================================

	private void Update()
	{
		float offset = SHAKE_OFFSET_BY_LEVEL[(int)this.current_shake_level];

		this.transform.localPosition = this.m_rest_local_position + (Random.insideUnitSphere * offset);

		return;
	} // Update()
} // CameraShake
