/*
 * Scales its object uniformly in x and y between m_min_size and m_max_size on a sine wave whose
 * period is m_pulse_interval seconds.
 */
using System.Diagnostics;
using UnityEngine;

public class Pulsate : MonoBehaviour {
	[SerializeField] private float m_pulse_interval;
	[SerializeField] private float m_min_size;
	[SerializeField] private float m_max_size;

	private Transform m_cached_transform;

	void Awake() {
		m_cached_transform = transform;
		validity_checks();
	}

	[Conditional("UNITY_EDITOR")]
	private void validity_checks() {
		if ((m_pulse_interval <= 0.0f) || 
			(m_min_size <= 0.0f) ||
			(m_max_size <= 0.0f)) {
			DebugDispatch.log_error("Error: Pulsate script is invalid, min size, max size, or interval is <= 0.0f");
		}
	}

	void Update() {
		// Maps the sine from [-1,1] to [0,1]. At time 0 the size is the midpoint, and a quarter
		// period later it is the maximum.
		float sin_wave = (Mathf.Sin(2.0f * Mathf.PI * Time.time / m_pulse_interval) + 1.0f) / 2.0f;
		float size = m_min_size + ((m_max_size - m_min_size) * sin_wave);
		TransformUtil.set_scale(m_cached_transform, new Vector3(size, size, 1.0f));
	}
}
