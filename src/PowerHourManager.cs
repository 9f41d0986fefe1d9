/*
 * Scene component of the power hour, found next to Main: the hour of the day the power hour begins
 * (local time).
 */
using System;
using UnityEngine;

public class PowerHourManager : MonoBehaviour
{
	[SerializeField] private int m_start_hour = 19;

	//===========================================================
	// The start of the next power hour: today's when it is still to come, else tomorrow's.
	//===========================================================
	public DateTime NextPowerHourStart
	{
		get
		{
			DateTime start = DateTime.Now.Date.AddHours(m_start_hour);
			return (start > DateTime.Now) ? start : start.AddDays(1);
		}
	}
} // PowerHourManager
