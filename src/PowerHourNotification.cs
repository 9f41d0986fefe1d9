/*
 * Local notification of the power hour. initialize() hands it the power hour manager, the regen
 * manager and the notifications manager it works with; it may be called once. It is scheduled for
 * the start of the next power hour.
 */
using System;
using System.Collections;
using UnityEngine;

public class PowerHourNotification : Notification
{
	private const string NOTIFICATION_ALERT_ACTION_TEXT = "Play!";
	private const string PARAM_FIRE_TIME = "FireTime";

	[SerializeField] private string m_alert_body = "Power hour has begun!";

	private static PowerHourManager s_power_hour_manager = null;
	private static RegenManager s_regen_manager = null;
	private static NotificationsManager s_notifications_manager = null;

	//==========================================================================

	public static void initialize(PowerHourManager power_hour_manager, RegenManager regen_manager, NotificationsManager notifications_manager)
	{
		if (PowerHourNotification.s_regen_manager != null)
		{
			Debug.LogError("Power Hour Notification initialize has already been called!");
		} // if

		PowerHourNotification.s_power_hour_manager = power_hour_manager;
		PowerHourNotification.s_regen_manager = regen_manager;
		PowerHourNotification.s_notifications_manager = notifications_manager;

		return;
	} // initialize()

	//==========================================================================

	public override void schedule(NotificationsManager notifications_manager)
	{
		DateTime fire_time = PowerHourNotification.s_power_hour_manager.NextPowerHourStart;
		Hashtable custom_data = new Hashtable();
		custom_data[PARAM_FIRE_TIME] = fire_time.ToString("o");

		PowerHourNotification.s_notifications_manager.schedule_notification(this, fire_time, this.m_alert_body, NOTIFICATION_ALERT_ACTION_TEXT, custom_data);
		this.m_audit_output_notification_text = this.m_alert_body;

		return;
	} // schedule()

	//==========================================================================

	// The game was opened from the notification: the power hour runs by the clock, nothing is given.
	public override void process_notification(Hashtable custom_data)
	{
		return;
	} // process_notification()
} // PowerHourNotification
