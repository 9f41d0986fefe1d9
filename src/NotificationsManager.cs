/*
 * Scene component of the local notifications. Whether to ask the player for push notifications
 * on the next run is kept in the player prefs under
 * SHOULD_PROMPT_FOR_PUSH_NOTIFICATIONS_ON_NEXT_RUN_PLAYER_PREF_KEY.
 * When the game goes to the background each notification under it schedules itself; when the game
 * comes back the notifications it was opened from are processed and those still due are cancelled.
 */
using System;
using System.Collections;
using UnityEngine;

public class NotificationsManager : MonoBehaviour
{
	public const string SHOULD_PROMPT_FOR_PUSH_NOTIFICATIONS_ON_NEXT_RUN_PLAYER_PREF_KEY = "Notifications.ShouldPromptForPushOnNextRun";

	// The key of the custom data that names the kind of notification that scheduled it.
	public const string PARAM_NOTIFICATION_TYPE = "NotificationType";

	private Notification[] m_notifications = new Notification[0];

	//===========================================================
	private void Start()
	{
		m_notifications = GetComponentsInChildren<Notification>(true);

		GlobalEventDelegateList delegate_list = EventManager.get_global_event_delegate_list();
		delegate_list.on_application_pause_event += on_application_pause_listener;
		delegate_list.on_application_force_quit_event += on_application_quit_listener;
		delegate_list.on_application_resume_event += on_application_resume_listener;

		return;
	} // Start()

	//===========================================================
	// To the background: each notification schedules itself.
	//===========================================================
	private void on_application_pause_listener(bool session_ending)
	{
		foreach (Notification notification in m_notifications)
		{
			notification.schedule(this);
		}

		return;
	} // on_application_pause_listener()

	//===========================================================
	private void on_application_quit_listener()
	{
		on_application_pause_listener(true);

		return;
	} // on_application_quit_listener()

	//===========================================================
	// Back: the notifications received are processed, those still to come are cancelled.
	//===========================================================
	private void on_application_resume_listener(bool new_session_started)
	{
		foreach (LocalNotification received in NotificationServices.localNotifications)
		{
			foreach (Notification notification in m_notifications)
			{
				if (notification.GetType().Name == (string)received.userInfo[PARAM_NOTIFICATION_TYPE])
				{
					notification.process_notification(new Hashtable(received.userInfo));
				}
			}
		}
		NotificationServices.ClearLocalNotifications();

		cancel_all_notifications();

		return;
	} // on_application_resume_listener()

	//===========================================================
	// Schedules a local notification at the fire time with its text and custom data.
	//===========================================================
	public void schedule_notification(Notification scheduler, DateTime fire_time, string alert_body, string alert_action, Hashtable custom_data)
	{
		LocalNotification notification = new LocalNotification();
		notification.fireDate = fire_time;
		notification.alertBody = alert_body;
		notification.alertAction = alert_action;
		notification.hasAction = true;
		notification.userInfo = custom_data;
		notification.userInfo[PARAM_NOTIFICATION_TYPE] = scheduler.GetType().Name;

		NotificationServices.ScheduleLocalNotification(notification);

		return;
	} // schedule_notification()

	//===========================================================
	public void cancel_all_notifications()
	{
		NotificationServices.CancelAllLocalNotifications();

		return;
	} // cancel_all_notifications()
} // NotificationsManager
