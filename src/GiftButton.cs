/*
 * GiftButton.cs - the gift button: shows its falling-gifts marker while gifts fall on the board.
 */
using UnityEngine;

public class GiftButton : MonoBehaviour
{
	// set every frame by the item handler
	public static bool gifts_are_falling = false;

	public static GiftButton instance = null;

	[SerializeField] private GameObject m_falling_gifts_marker;

	//===========================================================
	private void Awake()
	{
		instance = this;

		return;
	} // Awake()

	//===========================================================
	public void update_gifts()
	{
		if (m_falling_gifts_marker != null)
		{
			m_falling_gifts_marker.SetActive(gifts_are_falling);
		}

		return;
	} // update_gifts()
} // GiftButton
