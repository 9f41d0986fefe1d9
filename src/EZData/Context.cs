/*
 * Root base type for binding contexts, holding the variable-context name suffix and an overridable
 * dependency hook that does nothing by default.
 */
namespace EZData
{
	/// <summary>
	///  Base class for all data-bindings contexts
	/// </summary>
	public class Context
	{
		public const string VariableContextPostfix = "EzVariableContext";
		delegate T Converter<out T>(object node, string leafPropertyName);
		
		protected virtual void AddBindingDependency(IBinding binding) {}
	}
}
