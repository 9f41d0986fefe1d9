using UnityEngine;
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

	public override void process_notification(Hashtable custom_data)
	{
		return;
	} // process_notification()
} // public class MaxRegenNotification
