/*
 * A popup that reports its type through popup_complete_event once per showing when it is disabled,
 * whether something else hides it or its own timer does after m_popup_display_time seconds of real
 * time.
 */
using UnityEngine;
using System.Collections;

public class Popup : MonoBehaviour
{
	// ============================================================================
	[UnityEngine.SerializeField] private float m_popup_display_time = 5f;
	public event System.Action<PopupTypes> popup_complete_event;
	// ============================================================================

	public enum PopupTypes
	{
		RidePieceSpawned,
		PuzzlesUnlocked,
		PuzzlePieceCollected,
		PuzzleCompleted,
		DozerDollars
	}

	[UnityEngine.SerializeField] private PopupTypes m_popup_type;
	private bool m_popup_active = false;

	// ============================================================================

	private void OnEnable()
	{
		// Drops a delay still running from an earlier showing, so the display time restarts from
		// this enable.
		StopAllCoroutines();

		m_popup_active = true;

		// The popup should be deactivated externally most of the time,
		// but there are cases where it self terminates.
		StartCoroutine(deactivate_after_delay());
	}

	private void OnDisable()
	{
		StopAllCoroutines();

		// Keeps the event to one call per enable; a second disable with no enable in between stays
		// silent.
		if (m_popup_active)
		{
			if (popup_complete_event != null)
			{
				popup_complete_event(m_popup_type);
			}
			m_popup_active = false;
		}
	}

	private IEnumerator deactivate_after_delay()
	{
		yield return StartCoroutine(Wait.for_realtime(m_popup_display_time));

		if (m_popup_active)
		{
			gameObject.SetActive(false);
		}
	}
}
