// Stand-in for the Unity engine's Object: name, instance id, the engine's null rules for destroyed objects,
// Instantiate (a tree clone with references into the tree pointed at the clones) and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private static int s_next_id = 1;
		private readonly int m_id = s_next_id++;
		private string m_name = "";
		internal bool m_destroyed;

		public virtual string name { get { return m_name; } set { m_name = value ?? ""; } }

		public int GetInstanceID() { return m_id; }

		public override string ToString() { return m_name + " (" + GetType().Name + ")"; }

		public override bool Equals(object other) { return other is Object o ? this == o : (other == null && !this); }
		public override int GetHashCode() { return m_id; }

		public static bool operator ==(Object a, Object b)
		{
			bool a_null = (object)a == null || a.m_destroyed;
			bool b_null = (object)b == null || b.m_destroyed;
			if (a_null || b_null) { return a_null && b_null; }
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return (object)o != null && !o.m_destroyed; }

		public static void Destroy(Object obj) { Runtime.destroy_later(obj, 0f); }
		public static void Destroy(Object obj, float delay) { Runtime.destroy_later(obj, delay); }
		public static void DestroyObject(Object obj) { Runtime.destroy_later(obj, 0f); }
		/// <summary>
		/// The body is empty here. In Unity this keeps the object alive across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) { }

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static Object[] FindObjectsOfType(Type type) { return Runtime.find_objects(type).ToArray(); }
		public static T[] FindObjectsOfType<T>() where T : Object { return Runtime.find_objects(typeof(T)).Cast<T>().ToArray(); }
		public static Object[] FindSceneObjectsOfType(Type type) { return FindObjectsOfType(type); }

		public static Object Instantiate(Object original) { return Runtime.clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Runtime.clone(original, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Runtime.clone(original, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Runtime.clone(original, position, rotation); }
	} // Object

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
} // UnityEngine
