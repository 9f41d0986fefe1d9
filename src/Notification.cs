/*
 * Base of the local notifications (day, max regen...): each one processes the custom data of
 * its notification when the game is opened from it, and keeps the text it scheduled for audit.
 * The notifications manager asks each to schedule itself when the game goes to the background.
 */
using System.Collections;
using UnityEngine;

public abstract class Notification : MonoBehaviour
{
	protected string m_audit_output_notification_text = string.Empty;

	public abstract void process_notification(Hashtable custom_data);

	// Schedules the notification through the manager, when it is due; the game goes to the background.
	public abstract void schedule(NotificationsManager notifications_manager);
} // Notification
