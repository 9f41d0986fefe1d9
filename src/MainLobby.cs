/*
 * The main lobby screen; its pet button opens the pet screen.
 */
using UnityEngine;

public class MainLobby : MonoBehaviour
{
	[SerializeField] private GameObject m_pet_screen;

	//==========================================================================
	// The lobby of the scene, or null.
	public static MainLobby find_instance()
	{
		return GameObject.FindObjectOfType<MainLobby>();
	} // find_instance()

	//==========================================================================
	public void pet_click()
	{
		m_pet_screen.SetActive(true);

		return;
	} // pet_click()
} // MainLobby
