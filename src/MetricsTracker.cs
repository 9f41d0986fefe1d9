/*
 * MetricsTracker.cs - the player's metric counters (trinkets sold, tiers unlocked, ...), each a
 * SmartValue<int> kept by name in one container and saved in PlayerPrefs under its own name. A
 * counter is read from PlayerPrefs the first time it is asked for; save_metrics_container writes
 * every counter and load_metrics_container reads them all back.
 */
using System.Collections.Generic;
using UnityEngine;

public class MetricsTracker
{
	private const string METRICS_VALUE_SAVE_KEY = "MetricsTracker:";

	private static MetricsTracker s_instance = null;

	private Dictionary<string, SmartValue<int>> m_metrics_container = new Dictionary<string, SmartValue<int>>();

	//===========================================================
	public static MetricsTracker Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new MetricsTracker();
			} // if

			return s_instance;
		}
	} // Instance

	//===========================================================
	// The counter of the given metric.
	//===========================================================
	public SmartValue<int> load_smart_value(SmartDictionary.MetricsIdentifier metrics_identifier)
	{
		return this.load_smart_value(metrics_identifier.ToString());
	} // load_smart_value()

	//===========================================================
	public SmartValue<int> load_smart_value(string metrics_key)
	{
		SmartValue<int> smart_value;

		if (m_metrics_container.TryGetValue(metrics_key, out smart_value) == false)
		{
			smart_value = new SmartValue<int>(METRICS_VALUE_SAVE_KEY + metrics_key, PlayerPrefs.GetInt(METRICS_VALUE_SAVE_KEY + metrics_key, 0));
			m_metrics_container.Add(metrics_key, smart_value);
		} // if

		return smart_value;
	} // load_smart_value()

	//===========================================================
	// Adds amount to the counter; save_now also saves the counter at once.
	//===========================================================
	public void increment_value(SmartDictionary.MetricsIdentifier metrics_identifier, int amount = 1, bool save_now = false)
	{
		this.increment_value(metrics_identifier.ToString(), amount, save_now);

		return;
	} // increment_value()

	//===========================================================
	public void increment_value(string metrics_key, int amount = 1, bool save_now = false)
	{
		SmartValue<int> smart_value = this.load_smart_value(metrics_key);

		smart_value.set_with_metrics(smart_value.Value + amount, true);

		if (save_now == true)
		{
			smart_value.do_save();
		} // if

		return;
	} // increment_value()

	//===========================================================
	public void save_metrics_container()
	{
		foreach (SmartValue<int> smart_value in m_metrics_container.Values)
		{
			smart_value.do_save();
		} // foreach

		return;
	} // save_metrics_container()

	//===========================================================
	public void load_metrics_container()
	{
		foreach (KeyValuePair<string, SmartValue<int>> metric in m_metrics_container)
		{
			metric.Value.set_with_metrics(PlayerPrefs.GetInt(METRICS_VALUE_SAVE_KEY + metric.Key, 0), false);
		} // foreach

		return;
	} // load_metrics_container()
} // MetricsTracker
