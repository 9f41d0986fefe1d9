/*
 * Registers a SmartValue<string> in a NamedValueRegistry under a name of its own; the observers of
 * this entry run whenever the wrapped value changes.
 */
public class StringNamedValue : NamedValue
{
	private readonly SmartValue<string> m_smart_value;

	public SmartValue<string> SmartValue
	{
		get { return m_smart_value; }
	} // SmartValue

	public StringNamedValue(SmartValue<string> smart_value)
	{
		m_smart_value = smart_value;
		m_smart_value.on_changed_event += on_value_changed_listener;
	}

	//==========================================================================
	private void on_value_changed_listener(SmartValue<string> changed_value)
	{
		notify_observers();

		return;
	} // on_value_changed_listener()
} // StringNamedValue
