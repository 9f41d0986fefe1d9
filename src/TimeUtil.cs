/*
 * Time helpers: Unix time stamps (seconds since 1970-01-01 UTC) to and from dates, the difference
 * between two dates, and a number of seconds split into days, hours, minutes and seconds.
 */
using System;

public static class TimeUtil
{
	private static readonly DateTime UNIX_EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	//==========================================================================================

	public static DateTime time_stamp_to_date_time(int time_stamp)
	{
		return UNIX_EPOCH.AddSeconds(time_stamp);
	} // time_stamp_to_date_time()

	//==========================================================================================

	public static int date_time_to_time_stamp(DateTime date_time)
	{
		return (int)(date_time.ToUniversalTime() - UNIX_EPOCH).TotalSeconds;
	} // date_time_to_time_stamp()

	//==========================================================================================

	/// <summary>
	/// How long after date_time reference_time is (negative while date_time is still to come).
	/// </summary>
	public static TimeSpan get_difference_in_time(DateTime date_time, DateTime reference_time)
	{
		return reference_time - date_time;
	} // get_difference_in_time()

	//==========================================================================================

	public static void seconds_to_dhms(double total_seconds, out int days, out int hours, out int minutes, out int seconds)
	{
		TimeSpan time_span = TimeSpan.FromSeconds(Math.Max(0.0, total_seconds));

		days = time_span.Days;
		hours = time_span.Hours;
		minutes = time_span.Minutes;
		seconds = time_span.Seconds;

		return;
	} // seconds_to_dhms()
} // TimeUtil
