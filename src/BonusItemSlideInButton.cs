/*
 * Drives a slide-in bonus offer, which shows a toast button and hides it by itself after
 * `m_hide_delay_seconds`; the cost label is refreshed from the server's bonus-item cost slot.
 */
using UnityEngine;
using System.Collections;

/*
Each slide in button should be associated with a BonusItemSlideInButton and a BonusItemCofirmationInfo (containing he server response).
*/

public class BonusItemSlideInButton : BonusItemButton
{
	[SerializeField] protected BonusButtonToast m_button;
	[SerializeField] protected float m_hide_delay_seconds;

	protected override void update_cost()
	{
		m_button.set_cost_from_slot(Glb.bonus_item_from_server.name_cost);
	}	

	public virtual void display()
	{
		// The offer shows its cost on its toast and whether the player can afford it.
		init();
		m_button.set_cost_from_slot(m_cost_text);
		m_button.display();
		StopCoroutine("hide_coroutine");
		StartCoroutine("hide_coroutine");
	}
	
	public virtual void hide()
	{
		m_button.hide();
	}
	
	public virtual void hide_immediate()
	{
		m_button.hide_immediate();
	}
	
	private IEnumerator hide_coroutine()
	{
		// Waits in scaled game time, so a zero time scale holds the button on screen.
		yield return new WaitForSeconds(m_hide_delay_seconds);
		hide();
	}
}
