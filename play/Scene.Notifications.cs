// The local notifications under the notifications manager: the day notification with its alert variations
// and time windows, the max-regen and the power-hour notifications.
using UnityEngine;

public static partial class Scene
{
	private static void notifications(GameObject machine, GameObject game)
	{
		GameObject notifications = child(game, "Notifications", Vector3.zero);

		// The day's alert variations (one gives a dozer dollar) and the times of day it may fire.
		System.Type variation_type = typeof(DayNotification).GetNestedType("NotificationVariationData", System.Reflection.BindingFlags.NonPublic);
		System.Array variations = System.Array.CreateInstance(variation_type, 2);
		variations.SetValue(set(System.Activator.CreateInstance(variation_type), "m_alert_body", "Your coins are waiting! Come back and push.", "m_does_reward_dozer_dollar", false), 0);
		variations.SetValue(set(System.Activator.CreateInstance(variation_type), "m_alert_body", "Come back for a free dozer dollar!", "m_does_reward_dozer_dollar", true), 1);
		set(child(notifications, "DayNotification", Vector3.zero).AddComponent<DayNotification>(),
			"m_num_days_from_now", 1,
			"m_should_fire_regardless_of_regen", false,
			"m_random_alert_variations", variations,
			"m_min_notification_time_weekday", "17:00", "m_max_notification_time_weekday", "20:00",
			"m_min_notification_time_weekend", "10:00", "m_max_notification_time_weekend", "12:00");

		set(child(notifications, "MaxRegenNotification", Vector3.zero).AddComponent<MaxRegenNotification>(),
			"m_random_alert_body_text", new string[0]);
		child(notifications, "PowerHourNotification", Vector3.zero).AddComponent<PowerHourNotification>();
	} // notifications()
} // Scene
