// Stand-in for the device's local notification service (the engine's iOS NotificationServices and
// LocalNotification): prints and keeps what is scheduled, and cancels it. A notification whose fire date has
// passed counts as received.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class LocalNotification
	{
		public DateTime fireDate;
		public string alertAction;
		public string alertBody;
		public bool hasAction = true;
		public int applicationIconBadgeNumber;
		public string soundName;
		public IDictionary userInfo = new Hashtable();
	} // LocalNotification

	public static class NotificationServices
	{
		private static readonly List<LocalNotification> s_scheduled = new List<LocalNotification>();

		public static LocalNotification[] scheduledLocalNotifications
		{
			get { return s_scheduled.Where(n => n.fireDate > DateTime.Now).ToArray(); }
		}

		public static LocalNotification[] localNotifications
		{
			get { return s_scheduled.Where(n => n.fireDate <= DateTime.Now).ToArray(); }
		}

		public static void ScheduleLocalNotification(LocalNotification notification)
		{
			s_scheduled.Add(notification);
			Console.WriteLine("notification scheduled: " + notification.fireDate.ToString("yyyy-MM-dd HH:mm") + " " + notification.alertBody);
		}

		public static void CancelLocalNotification(LocalNotification notification)
		{
			if (s_scheduled.Remove(notification)) { Console.WriteLine("notification cancelled: " + notification.alertBody); }
		}

		public static void CancelAllLocalNotifications()
		{
			foreach (LocalNotification notification in scheduledLocalNotifications) { CancelLocalNotification(notification); }
		}

		public static void ClearLocalNotifications()
		{
			s_scheduled.RemoveAll(n => n.fireDate <= DateTime.Now);
		}
	} // NotificationServices
}
