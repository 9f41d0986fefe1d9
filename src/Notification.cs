/*
 * Base of the local notifications (day, max regen...): each one processes the custom data of
 * its notification when the game is opened from it, and keeps the text it scheduled for audit.
 */
using System.Collections;
using UnityEngine;

public abstract class Notification : MonoBehaviour
{
	protected string m_audit_output_notification_text = string.Empty;

	public abstract void process_notification(Hashtable custom_data);
} // Notification
