/*
 * MetricEventBuilder.cs - builds a metrics event: its kind (MetricEvent) and its numbered subtype
 * parameters (MetricParam). build() gives the finished MetricEventData, which record() sends to
 * analytics.
 */
using System.Collections.Generic;

public enum MetricEvent
{
	gameplay
} // MetricEvent

public enum MetricParam
{
	subtype_1,
	subtype_2,
	subtype_3
} // MetricParam

public class MetricEventData
{
	public readonly MetricEvent metric_event;
	public readonly Dictionary<MetricParam, string> parameters;

	public MetricEventData(MetricEvent metric_event, Dictionary<MetricParam, string> parameters)
	{
		this.metric_event = metric_event;
		this.parameters = new Dictionary<MetricParam, string>(parameters);

		return;
	} // MetricEventData()

	//===========================================================
	// Sends the event with its parameters to analytics.
	//===========================================================
	public void record()
	{
		Analytics events = new Analytics();

		events.setEvent(this.metric_event.ToString());

		foreach (KeyValuePair<MetricParam, string> parameter in this.parameters)
		{
			events.setParameter(parameter.Key.ToString(), parameter.Value);
		} // foreach

		events.save();

		return;
	} // record()
} // MetricEventData

public class MetricEventBuilder
{
	private MetricEvent m_metric_event;
	private Dictionary<MetricParam, string> m_parameters = new Dictionary<MetricParam, string>();

	public MetricEventBuilder(MetricEvent metric_event)
	{
		m_metric_event = metric_event;

		return;
	} // MetricEventBuilder()

	//===========================================================
	// Sets one parameter and returns the builder, so that calls chain.
	//===========================================================
	public MetricEventBuilder set_parameter(MetricParam param, string value)
	{
		m_parameters[param] = value;

		return this;
	} // set_parameter()

	//===========================================================
	public MetricEventData build()
	{
		return new MetricEventData(m_metric_event, m_parameters);
	} // build()
} // MetricEventBuilder
