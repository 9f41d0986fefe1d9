/*
 * Gives variable contexts a list of dependent bindings and a generic variable that broadcasts
 * writes through OnChange. AddBindingDependency both registers the binding with BindingContext and
 * keeps it locally. Writing Value only invokes OnChange. The stored _value is updated by the
 * handler that the two-argument constructor installs, which stores the value and then forwards it
 * to the caller's callback.
 */
using System.Collections.Generic;

namespace EZData
{
	/// <summary>
	///  Provides the lowest level base class for 'variable' contexts. These are contexts that may depend on other contexts and provide a consistent access to potentially non-existent leaf properties
	/// </summary>
	public abstract class VariableContext : Context
	{
		/// <summary>
		/// Bindings registered through AddBindingDependency. Nothing in this class removes them.
		/// </summary>
		readonly List<IBinding> _dependencies = new List<IBinding>();
		
		protected override void AddBindingDependency(IBinding binding)
		{
			BindingContext.AddUpdateBinding(binding);
			_dependencies.Add(binding);
		}
	}
	
	/// <summary>
	///  Provides a generic version of VariableContext (i.e. a traditional 'variable')
	///  
	///  Initialization time: Typically initialized with an initial value which can also be 'null'
	///  Run-time use: Can be modified in run-time. When a variable is modified, it notifies interested listeners that it has been modified
	/// </summary>
	public class VariableContext<T> : VariableContext
	{
		public VariableContext(T value)
		{
			Value = value;
		}
		
		public VariableContext(T value, VariableContextChangeDelegate<T> onChange)
		{
			// Subscribed before the initial Value assignment, so the initial value is also stored
			// and reported to onChange.
			OnChange += (changedToValue) => {
				_value=changedToValue;
				onChange(_value);
			};
			Value = value;
		}
		
		// Value of the VariableContext, note that you should use this field to modify the VariableContext in CODE
		// This will trigger all dependencies when modified, modifying _value directly isn't recommended
		public T Value
		{
			set
			{
				// Notify interested observers that the value was changed
				if(OnChange!=null)
					OnChange(value);
			}
		}
		
		public event VariableContextChangeDelegate<T> OnChange;
		T _value;
	}
}
