/*
 * The toast of a slide-in bonus button: it slides in to its shown position when displayed, slides
 * back out when hidden, and shows the cost of the bonus item on its label.
 */
using System.Collections;
using UnityEngine;

public class BonusButtonToast : MonoBehaviour
{
	[SerializeField] private UILabel m_cost_label;
	[SerializeField] private Vector3 m_shown_local_position;
	[SerializeField] private Vector3 m_hidden_local_position;
	[SerializeField] private float m_slide_duration = 0.25f;

	//==========================================================================
	public void set_cost_from_slot(SmartValue<string> cost_slot)
	{
		m_cost_label.text = cost_slot.Value;

		return;
	} // set_cost_from_slot()

	//==========================================================================
	public void display()
	{
		gameObject.SetActive(true);
		StopAllCoroutines();
		StartCoroutine(slide(m_shown_local_position, false));

		return;
	} // display()

	//==========================================================================
	public void hide()
	{
		if (!gameObject.activeInHierarchy)
		{
			return;
		} // if

		StopAllCoroutines();
		StartCoroutine(slide(m_hidden_local_position, true));

		return;
	} // hide()

	//==========================================================================
	public void hide_immediate()
	{
		StopAllCoroutines();
		transform.localPosition = m_hidden_local_position;
		gameObject.SetActive(false);

		return;
	} // hide_immediate()

	//==========================================================================
	private IEnumerator slide(Vector3 target_local_position, bool deactivate_at_end)
	{
		Vector3 start_local_position = transform.localPosition;
		float time_elapsed = 0.0f;

		while (time_elapsed < m_slide_duration)
		{
			transform.localPosition = Vector3.Lerp(start_local_position, target_local_position, time_elapsed / m_slide_duration);
			yield return null;
			time_elapsed += Time.deltaTime;
		} // while

		transform.localPosition = target_local_position;
		if (deactivate_at_end)
		{
			gameObject.SetActive(false);
		} // if

		yield break;
	} // slide()
} // BonusButtonToast
