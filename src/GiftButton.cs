/*
 * GiftButton.cs - the gift button: shows its falling-gifts marker while gifts fall on the board.
 * FallingGiftsButton is what it shares with the more button.
 */
using UnityEngine;

public abstract class FallingGiftsButton<T> : MonoBehaviour where T : FallingGiftsButton<T>
{
	// set every frame by the item handler
	public static bool gifts_are_falling = false;

	public static T instance = null;

	[SerializeField] private GameObject m_falling_gifts_marker;

	//===========================================================
	private void Awake()
	{
		instance = (T)this;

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
} // FallingGiftsButton

public class GiftButton : FallingGiftsButton<GiftButton>
{
} // GiftButton
