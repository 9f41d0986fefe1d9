/*
 * While switched on, sends touch presses at random board points through InputManager's debug touch
 * dispatch, so they take the same path as a real press, spacing them by a random 0.4 to 1.1
 * seconds by default.
 */
using UnityEngine;

public class AutoCoinDropper : MonoBehaviour
{
	[SerializeField] private float m_x_min = 0.1f;
	[SerializeField] private float m_x_max = 3f;
	[SerializeField] private float m_y_min = -8f; 
	[SerializeField] private float m_y_max = 2f;
	[SerializeField] private float m_min_delay = 0.4f;
	[SerializeField] private float m_max_delay = 1.1f;

	private bool m_on = false;

	/// <summary>
	/// Zero until set, so switching on without calling update_delay gives a press on the very first
	/// Update.
	/// </summary>
	private float m_next_drop_time;

	public bool IsOn { set { m_on = value; } }

	// Draws a new delay before the next drop, from now.
	public void update_delay()
	{
		float new_delay = Random.Range(m_min_delay, m_max_delay);
		// E.g. at Time.time 10 with a drawn delay of 0.7, the next press is due at 10.7.
		m_next_drop_time = Time.time + new_delay;
	}

	private void Update()
	{
		if (!m_on)
		{
			return;
		}

		if (Time.time < m_next_drop_time)
		{
			return;
		}

		float new_x = Random.Range(m_x_min, m_x_max);
		float new_y = Random.Range(m_y_min, m_y_max);
		InputManager.instance.debug_dispatch_touch_press(new Vector2(new_x, new_y));

		float new_delay = Random.Range(m_min_delay, m_max_delay);
		m_next_drop_time = Time.time + new_delay;
	}
}
