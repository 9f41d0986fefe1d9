// Stand-ins for the Unity engine's script attributes; the engine reads them in the editor, and here they only mark,
// but for RequireComponent, whose components AddComponent adds first, as the engine does.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type[] m_types;
		public RequireComponent(Type type) { m_types = new[] { type }; }
		public RequireComponent(Type type, Type type2) { m_types = new[] { type, type2 }; }
	} // RequireComponent

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menu) { }
	} // AddComponentMenu

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
} // UnityEngine
