/*
 * The parameter passed with CallbackRegistry.trigger_callback: a value of any type, read back
 * untyped by the registry, e.g. new CallbackRegistryParam<int>(3) or a DialogBase.
 */
public abstract class CallbackRegistryParam
{
	public abstract object get_value();
} // CallbackRegistryParam

public class CallbackRegistryParam<T> : CallbackRegistryParam
{
	private readonly T m_value;

	public CallbackRegistryParam(T value)
	{
		m_value = value;
	}

	//==========================================================================
	public override object get_value()
	{
		return m_value;
	} // get_value()
} // CallbackRegistryParam
