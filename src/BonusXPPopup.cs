/*
 * BonusXPPopup.cs - the popup of the XP a silver burst coin gives: shows the amount it is given.
 */
using UnityEngine;

public class BonusXPPopup : MonoBehaviour
{
	[SerializeField] private UILabel m_amount_label;

	private int m_amount;

	//===========================================================
	public int amount
	{
		set
		{
			m_amount = value;

			if (m_amount_label != null)
			{
				m_amount_label.text = "+" + m_amount;
			}
		}
	}
} // BonusXPPopup
