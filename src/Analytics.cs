/*
 * Analytics.cs - one analytics event: a name and its parameters. save() hands the event to the
 * analytics plug-in (Flurry), which records it. Every analytics path of the game (Metrics,
 * MetricEventData, AnalyticsManager, FlurryWrapper.logEvent) ends here.
 */
using System.Collections.Generic;
using System.Text;

public class Analytics
{
	private string m_event_name = null;
	private Dictionary<string, string> m_parameters = new Dictionary<string, string>();

	//===========================================================
	// Names the event that save() records.
	//===========================================================
	public void setEvent(string event_name)
	{
		m_event_name = event_name;

		return;
	} // setEvent()

	//===========================================================
	// Adds a parameter to the event, or replaces the value of one with the same name.
	//===========================================================
	public void setParameter(string parameter_name, string parameter_value)
	{
		m_parameters[parameter_name] = parameter_value;

		return;
	} // setParameter()

	//===========================================================
	// Records the event with its parameters through the analytics plug-in.
	//===========================================================
	public void save()
	{
		if (string.IsNullOrEmpty(m_event_name))
		{
			UnityEngine.Debug.LogWarning("Analytics.save(): an event without a name is not recorded");
			return;
		} // if

		StringBuilder event_text = new StringBuilder(m_event_name);

		foreach (KeyValuePair<string, string> parameter in m_parameters)
		{
			event_text.Append(' ');
			event_text.Append(parameter.Key);
			event_text.Append('=');
			event_text.Append(parameter.Value);
		} // foreach

		Flurry.log_event(event_text.ToString());

		return;
	} // save()
} // Analytics
