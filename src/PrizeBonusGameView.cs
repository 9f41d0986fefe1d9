/*
 * The view of one prize of the prize bonus screen; while ROTATE_VALUES is set, every view cycles
 * through the prize values it has, and shimmers once started.
 */
using UnityEngine;

public class PrizeBonusGameView : MonoBehaviour
{
	public static bool ROTATE_VALUES = false;

	[SerializeField] private UILabel m_value_label;
	[SerializeField] private string[] m_prize_values = new string[0];
	[SerializeField] private float m_seconds_per_value = 0.25f;
	[SerializeField] private GameObject m_shimmer;

	private int m_value_index = 0;
	private float m_seconds_on_value = 0.0f;

	//==========================================================================
	public void start_shimmer()
	{
		m_shimmer.SetActive(true);

		return;
	} // start_shimmer()

	//==========================================================================
	private void Update()
	{
		if (!PrizeBonusGameView.ROTATE_VALUES || m_prize_values.Length == 0)
		{
			return;
		} // if

		m_seconds_on_value += Time.deltaTime;
		if (m_seconds_on_value >= m_seconds_per_value)
		{
			m_seconds_on_value = 0.0f;
			m_value_index = (m_value_index + 1) % m_prize_values.Length;
			m_value_label.text = m_prize_values[m_value_index];
		} // if

		return;
	} // Update()
} // PrizeBonusGameView
