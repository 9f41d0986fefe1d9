/*
 * The bindings that depend on variable contexts. VariableContext.AddBindingDependency registers a
 * binding here, once.
 */
using System.Collections.Generic;

namespace EZData
{
	public static class BindingContext
	{
		private static readonly List<IBinding> s_update_bindings = new List<IBinding>();

		//======================================================================
		public static void AddUpdateBinding(IBinding binding)
		{
			if (!s_update_bindings.Contains(binding))
			{
				s_update_bindings.Add(binding);
			}

			return;
		} // AddUpdateBinding()
	} // BindingContext
} // EZData
