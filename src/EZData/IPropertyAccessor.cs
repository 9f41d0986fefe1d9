/*
 * Lets a view model write its properties through one call: a class that lists this interface can
 * set any of its Property fields with AccessProperty(value, property), which notifies the bindings.
 */
namespace EZData
{
	public interface IPropertyAccessor
	{
		//======================================================================
		void AccessProperty<T>(T value, Property<T> property)
		{
			property.SetValue(value);

			return;
		} // AccessProperty()
	} // IPropertyAccessor
} // EZData
