/*
 * Shows notifications one at a time: each stays up for its duration, and those that come meanwhile
 * wait in the queue. The queue moves on whenever a notification is added; clear_notification_queue
 * drops the waiting ones.
 */
using System.Collections.Generic;
using UnityEngine;

public class NotificationQueueManager
{
	public const float DEFAULT_DURATION = 5f;

	private class QueuedNotification
	{
		public NotificationType type;
		public string text;
		public float duration;
	} // QueuedNotification

	private readonly Queue<QueuedNotification> m_queue = new Queue<QueuedNotification>();
	private float m_showing_until = 0f;

	//==============================================================================================

	public void enqueue(NotificationType type, string text, float duration)
	{
		QueuedNotification notification = new QueuedNotification();
		notification.type = type;
		notification.text = text;
		notification.duration = duration;
		this.m_queue.Enqueue(notification);

		this.show_due_notifications();

		return;
	} // enqueue()

	//==============================================================================================

	/// <summary>
	/// Shows the next waiting notification once the one on screen has had its time.
	/// </summary>
	private void show_due_notifications()
	{
		if (this.m_queue.Count > 0 && Time.time >= this.m_showing_until)
		{
			QueuedNotification notification = this.m_queue.Dequeue();
			this.m_showing_until = Time.time + notification.duration;
			Debug.Log("notification " + notification.type + ": " + notification.text);
		}

		return;
	} // show_due_notifications()

	//==============================================================================================

	public void clear_notification_queue()
	{
		this.m_queue.Clear();

		return;
	} // clear_notification_queue()
} // NotificationQueueManager
