/*
 * Registers a SmartValue<bool> in a NamedValueRegistry under a name of its own; the observers of
 * this entry run whenever the wrapped value changes.
 */
public class BooleanNamedValue : NamedValue
{
	private readonly SmartValue<bool> m_smart_value;

	public BooleanNamedValue(SmartValue<bool> smart_value)
	{
		m_smart_value = smart_value;
		m_smart_value.on_changed_event += on_value_changed_listener;
	}

	//==========================================================================
	private void on_value_changed_listener(SmartValue<bool> changed_value)
	{
		notify_observers();

		return;
	} // on_value_changed_listener()
} // BooleanNamedValue
