/*
 * FeedbackManager.cs - visual feedback on the board: the burst of a silver burst coin and the combo
 * count shown where a coin was collected.
 */
using UnityEngine;

public class FeedbackManager : MonoBehaviour
{
	public static FeedbackManager instance = null;

	[SerializeField] private GameObject m_silver_burst_prefab;
	[SerializeField] private GameObject m_combo_prefab;
	[SerializeField] private int m_min_combo_to_show = 2;
	[SerializeField] private float m_combo_seconds = 1f;

	//===========================================================
	private void Awake()
	{
		instance = this;

		return;
	} // Awake()

	//===========================================================
	public void silver_burst(Vector3 position)
	{
		if (m_silver_burst_prefab != null)
		{
			Instantiate(m_silver_burst_prefab, position, Quaternion.identity);
		}

		return;
	} // silver_burst()

	//===========================================================
	public void show_combo(int combo_count, Vector3 position)
	{
		if (m_combo_prefab == null || combo_count < m_min_combo_to_show)
		{
			return;
		}

		GameObject combo = Instantiate(m_combo_prefab, position, Quaternion.identity) as GameObject;
		UILabel label = combo.GetComponentInChildren<UILabel>();
		if (label != null)
		{
			label.text = "x" + combo_count;
		}

		// The count shows for a moment
		Destroy(combo, m_combo_seconds);

		return;
	} // show_combo()
} // FeedbackManager
