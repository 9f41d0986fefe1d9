/*
 * Keeps an inspector reference to a notification toggle transform. Awake only runs the editor-only
 * check, which is empty.
 */
using UnityEngine;
using System.Diagnostics;

public class MoreGamesUIPlacement : MonoBehaviour
{
	[SerializeField] Transform m_notification_toggle;

	private void Awake()
	{
		this.validity_checks();

		return;
	} // Awake()

	[Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
		return;
	} // validity_checks()
} // public class MoreGamesUIPlacement : MonoBehaviour
