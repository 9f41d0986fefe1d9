using UnityEngine;
using System;
using System.Collections;

public class DayNotification : Notification
{
	private const string NOTIFICATION_NAME = "Day Notification";

	private const string NOTIFICATION_ALERT_ACTION_TEXT = "Play!";
	private const string NOTIFICATION_ALERT_TITLE_TEXT = "Coin Dozer";

	private const string PARAM_FIRE_TIME = "FireTime";
	private const string PARAM_REWARDS_DOZER_DOLLAR = "rewards_dozer_dollar";

	[System.Serializable]
	private class NotificationVariationData
	{
		public string m_alert_body;
		public bool m_does_reward_dozer_dollar = false;
	} // NotificationVariationData

	[SerializeField] private int m_num_days_from_now;
	[SerializeField] private bool m_should_fire_regardless_of_regen;
	[SerializeField] private NotificationVariationData[] m_random_alert_variations;

	[SerializeField] private string m_min_notification_time_weekday;
	[SerializeField] private string m_max_notification_time_weekday;
	[SerializeField] private string m_min_notification_time_weekend;
	[SerializeField] private string m_max_notification_time_weekend;

	private int m_selected_alert_variation_index = 0;

	private static RegenManager s_regen_manager = null;

	private void Awake()
	{
		// A new variation of the alert each time the game goes to the background
		this.randomize_alert_variation();
		EventManager.get_global_event_delegate_list().on_application_pause_event += this.randomize_alert_variation;

		return;
	} // Awake()

	/***Public***/

	public static void initialize(RegenManager regen_manager)
	{
		if (DayNotification.s_regen_manager != null)
		{
			Debug.LogError("Day Notification initialize has already been called!");
		} // if

		DayNotification.s_regen_manager = regen_manager;

		return;
	} // initialize()

	private void randomize_alert_variation(bool unused = false)
	{
		this.m_selected_alert_variation_index = MathHelper.get_random_int(0, this.m_random_alert_variations.Length);

		return;
	} // randomize_alert_variation()

	// Schedules the alert of the selected variation m_num_days_from_now days from now, at a random time within
	// the day's window (weekday or weekend); unless it fires regardless of regen, only when the coins will have
	// regenerated to the limit by then.
	public override void schedule(NotificationsManager notifications_manager)
	{
		DateTime fire_day = DateTime.Now.Date.AddDays(this.m_num_days_from_now);
		bool is_weekend = fire_day.DayOfWeek == DayOfWeek.Saturday || fire_day.DayOfWeek == DayOfWeek.Sunday;
		TimeSpan min_time = TimeSpan.Parse(is_weekend ? this.m_min_notification_time_weekend : this.m_min_notification_time_weekday);
		TimeSpan max_time = TimeSpan.Parse(is_weekend ? this.m_max_notification_time_weekend : this.m_max_notification_time_weekday);
		DateTime fire_time = fire_day + min_time + TimeSpan.FromMinutes(MathHelper.get_random_int(0, (int)(max_time - min_time).TotalMinutes + 1));

		if (!this.m_should_fire_regardless_of_regen && DateTime.Now.AddSeconds(DayNotification.s_regen_manager.SecondsUntilRegenLimit) > fire_time)
		{
			return;
		} // if

		NotificationVariationData variation = this.m_random_alert_variations[this.m_selected_alert_variation_index];
		Hashtable custom_data = new Hashtable();
		custom_data[PARAM_FIRE_TIME] = fire_time.ToString("o");
		custom_data[PARAM_REWARDS_DOZER_DOLLAR] = variation.m_does_reward_dozer_dollar;

		notifications_manager.schedule_notification(this, fire_time, variation.m_alert_body, NOTIFICATION_ALERT_ACTION_TEXT, custom_data);
		this.m_audit_output_notification_text = NOTIFICATION_NAME + ": " + variation.m_alert_body;

		return;
	} // schedule()

	// The game was opened from the notification: a variation that rewards gives a dozer dollar.
	public override void process_notification(Hashtable custom_data)
	{
		if (custom_data.ContainsKey(PARAM_REWARDS_DOZER_DOLLAR) && (bool)custom_data[PARAM_REWARDS_DOZER_DOLLAR])
		{
			DozerDollarManager.instance.add_dozer_dollars(1, DozerDollarManager.EarnType.Notification, NOTIFICATION_NAME);
		} // if

		return;
	} // process_notification()
} // public class DayNotification
