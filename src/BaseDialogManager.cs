/*
 * The dialog manager behind IDialogManager: dialogs are looked up among the views registered by
 * type, and notifications go to its NotificationQueueManager. It also answers how long ago a kind
 * of dialog was last shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BaseDialogManager : IDialogManager
{
	/// <summary>
	/// The view of each dialog type; nothing adds one, so showDialog returns null.
	/// </summary>
	public readonly Dictionary<NotificationType, object> dialog_views = new Dictionary<NotificationType, object>();

	/// <summary>
	/// When each kind of dialog was last shown; nothing records one, so none counts as shown.
	/// </summary>
	public readonly Dictionary<DialogType, DateTime> last_shown_times = new Dictionary<DialogType, DateTime>();

	public NotificationQueueManager notification_queue = new NotificationQueueManager();

	//==============================================================================================

	public object showDialog(NotificationType type, object data = null)
	{
		Debug.Log("dialog " + type + (data != null ? ": " + data : string.Empty));

		object view;
		this.dialog_views.TryGetValue(type, out view);
		return view;
	} // showDialog()

	//==============================================================================================

	public void showNotification(NotificationType type, object data)
	{
		this.notification_queue.enqueue(type, data != null ? data.ToString() : string.Empty, NotificationQueueManager.DEFAULT_DURATION);

		return;
	} // showNotification()

	//==============================================================================================

	public void showNotification(NotificationType type, string text, float duration)
	{
		this.notification_queue.enqueue(type, text, duration);

		return;
	} // showNotification()

	//==============================================================================================

	/// <summary>
	/// Hours since the kind of dialog was last shown; double.MaxValue if it never was.
	/// </summary>
	public double get_hours_since_last_shown(DialogType type)
	{
		DateTime last_shown;
		if (!this.last_shown_times.TryGetValue(type, out last_shown))
		{
			return double.MaxValue;
		}
		return (DateTime.Now - last_shown).TotalHours;
	} // get_hours_since_last_shown()
} // BaseDialogManager
