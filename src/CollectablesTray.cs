/*
 * CollectablesTray.cs - the tray of collectables shown on the board, with the particles of its mini
 * collection.
 */
using UnityEngine;

public class CollectablesTray : MonoBehaviour
{
	[SerializeField] private GameObject m_mini_collection_particles;

	private static CollectablesTray s_instance = null;

	//===========================================================
	private void Awake()
	{
		s_instance = this;

		return;
	} // Awake()

	//===========================================================
	public static CollectablesTray get_instance()
	{
		return s_instance;
	} // get_instance()

	//===========================================================
	public void set_mini_collection_particles_active(bool is_active)
	{
		if (m_mini_collection_particles != null)
		{
			m_mini_collection_particles.SetActive(is_active);
		}

		return;
	} // set_mini_collection_particles_active()
} // CollectablesTray
