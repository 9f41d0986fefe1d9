/*
 * Marks a feature that is still locked: shows the feature's locked dialog with the lock indicator
 * over it, for a while or until hidden.
 */
using System.Collections;
using UnityEngine;

public class LockedUnlockableIndicator : MonoBehaviour
{
	// How long the indicator stays.
	public enum ActivationTime
	{
		Flash,
		Stay,
	} // ActivationTime

	private static LockedUnlockableIndicator s_instance = null;

	[SerializeField] private float m_flash_seconds = 1.5f;

	private GameObject m_locked_dialog;

	//==========================================================================
	private void Awake()
	{
		s_instance = this;

		return;
	} // Awake()

	//==========================================================================
	// Shows the locked dialog and the indicator at the position.
	public static void activate(Vector3 position, GameObject locked_dialog, ActivationTime activation_time)
	{
		s_instance.m_locked_dialog = locked_dialog;
		locked_dialog.SetActive(true);

		s_instance.transform.position = position;
		s_instance.gameObject.SetActive(true);
		s_instance.StopAllCoroutines();
		if (activation_time == ActivationTime.Flash)
		{
			s_instance.StartCoroutine(s_instance.hide_after_flash());
		} // if

		return;
	} // activate()

	//==========================================================================
	public static void deactivate()
	{
		if (s_instance.m_locked_dialog != null)
		{
			s_instance.m_locked_dialog.SetActive(false);
		} // if

		s_instance.gameObject.SetActive(false);

		return;
	} // deactivate()

	//==========================================================================
	private IEnumerator hide_after_flash()
	{
		yield return new WaitForSeconds(m_flash_seconds);
		LockedUnlockableIndicator.deactivate();
	} // hide_after_flash()
} // LockedUnlockableIndicator
