using UnityEngine;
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

	public override void process_notification(Hashtable custom_data)
	{
		return;
	} // process_notification()
} // public class DayNotification
