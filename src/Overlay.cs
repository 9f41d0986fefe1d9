/*
 * The overlay drawn over the screens; its top bar holds the link to the premium (VIP) screen.
 */
using UnityEngine;

public class Overlay : MonoBehaviour
{
	// The top bar of the overlay.
	[System.Serializable]
	public class Top
	{
		[SerializeField] private GameObject m_premium_link;

		//==========================================================================
		public void show_premium_link()
		{
			m_premium_link.SetActive(true);

			return;
		} // show_premium_link()
	} // Top

	public static Overlay instance = null;

	public Top top = new Top();

	//==========================================================================
	private void Awake()
	{
		Overlay.instance = this;

		return;
	} // Awake()
} // Overlay
