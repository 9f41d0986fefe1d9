/*
 * Local notification of the power hour. initialize() hands it the power hour manager, the regen
 * manager and the notifications manager it works with; it may be called once.
 */
using UnityEngine;

public class PowerHourNotification : MonoBehaviour
{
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
} // PowerHourNotification
