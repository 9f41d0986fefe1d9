using UnityEngine;
using System;
using System.Collections;

public class MaxRegenNotification : Notification
{
	private const string NOTIFICATION_NAME = "Max Regen";

	private const string NOTIFICATION_ALERT_ACTION_TEXT = "Play!";
	private const string NOTIFICATION_ALERT_TITLE_TEXT = "Coin Dozer";

	private const string PARAM_FIRE_TIME = "FireTime";

	private readonly string FIRED_LAST_NOTIFICATION_SAVE_KEY = "FIRED_LAST_NOTIFICATION_SAVE_KEY";

	[SerializeField] private string[] m_random_alert_body_text;
	private string m_selected_alert_body_text;

	private static RegenManager s_regen_manager = null;

	private void Awake()
	{
		// A new alert text each time the game goes to the background
		this.randomize_alert_variation();
		EventManager.get_global_event_delegate_list().on_application_pause_event += this.randomize_alert_variation;

		return;
	} // Awake()

	/***Public***/

	public static void initialize(RegenManager regen_manager)
	{
		if (MaxRegenNotification.s_regen_manager != null)
		{
			Debug.LogError("Max Regen Notify already initialized, called twice!");
		} // if

		MaxRegenNotification.s_regen_manager = regen_manager;
		return;
	} // initialize()

	private void randomize_alert_variation(bool unused = false)
	{
		this.m_selected_alert_body_text = "Once you reach max regen, you need to start watching ads or wait 3 hours for more turns!";

		return;
	} // randomize_alert_variation()

	private void notification_scheduled()
	{
		this.m_audit_output_notification_text = this.m_selected_alert_body_text;

		return;
	} // notification_scheduled()

	// Schedules the alert for when the coins will have regenerated to the limit, while the regen manager
	// schedules its notifications and the coins are below the limit.
	public override void schedule(NotificationsManager notifications_manager)
	{
		int seconds_until_regen_limit = MaxRegenNotification.s_regen_manager.SecondsUntilRegenLimit;

		if (!MaxRegenNotification.s_regen_manager.RegenNotificationSchedulingEnabled || seconds_until_regen_limit <= 0)
		{
			return;
		} // if

		DateTime fire_time = DateTime.Now.AddSeconds(seconds_until_regen_limit);
		Hashtable custom_data = new Hashtable();
		custom_data[PARAM_FIRE_TIME] = fire_time.ToString("o");

		notifications_manager.schedule_notification(this, fire_time, this.m_selected_alert_body_text, NOTIFICATION_ALERT_ACTION_TEXT, custom_data);
		SaveLoad.set_bool(FIRED_LAST_NOTIFICATION_SAVE_KEY, false);
		this.notification_scheduled();

		return;
	} // schedule()

	// The game was opened from the notification: it is kept that the last one fired.
	public override void process_notification(Hashtable custom_data)
	{
		SaveLoad.set_bool(FIRED_LAST_NOTIFICATION_SAVE_KEY, true);

		return;
	} // process_notification()
} // public class MaxRegenNotification
