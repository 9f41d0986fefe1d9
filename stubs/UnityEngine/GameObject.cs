// Stand-in for the Unity engine's GameObject, Component, Behaviour and MonoBehaviour: components, tags,
// activation with the engine's messages, find by name, path and tag, and SendMessage and its kin.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_active_self = true;
		internal bool m_asset;
		private Transform m_transform;

		/// <summary>
		/// Any string is accepted as a tag here; Unity rejects one that is not defined in the
		/// project.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			m_transform = new Transform();
			m_transform.m_game_object = this;
			m_components.Add(m_transform);
			Runtime.register(this);
		}

		public Transform transform { get { return m_transform; } }
		public GameObject gameObject { get { return this; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public bool activeSelf { get { return m_active_self; } }
		public bool activeInHierarchy
		{
			get { return m_active_self && (m_transform.parent == null || m_transform.parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (m_active_self == value) { return; }
			bool was = activeInHierarchy;
			m_active_self = value;
			if (was != activeInHierarchy) { Runtime.on_activation_changed(this, !was); }
		}

		/// <summary>
		/// Any string is compared as it is; Unity's CompareTag reports an error for a tag that is
		/// not defined in the project.
		/// </summary>
		public bool CompareTag(string t) { return tag == t; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (Type t in required.m_types)
				{
					if (GetComponent(t) == null) { AddComponent(t.IsAbstract ? concrete(t) : t); }
				}
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_game_object = this;
			Runtime.fill_serialized(c);
			m_components.Add(c);
			Runtime.on_component_added(c);
			return c;
		}

		// The engine's choice for a required abstract type (Renderer, Collider).
		private static Type concrete(Type t) { return t == typeof(Collider) ? typeof(BoxCollider) : t == typeof(Renderer) ? typeof(MeshRenderer) : t; }

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return m_components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.m_destroyed); }
		public Component GetComponent(string type) { return m_components.FirstOrDefault(c => c.GetType().Name == type && !c.m_destroyed); }
		public T[] GetComponents<T>() { return m_components.Where(c => c is T && !c.m_destroyed).Cast<T>().ToArray(); }
		public Component[] GetComponents(Type type) { return m_components.Where(c => type.IsInstanceOfType(c) && !c.m_destroyed).ToArray(); }

		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>(bool include_inactive) { return GetComponentsInChildren<T>(include_inactive).FirstOrDefault(); }
		public Component GetComponentInChildren(Type type) { return GetComponentsInChildren(type).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool include_inactive) { return GetComponentsInChildren(typeof(T), include_inactive).Cast<T>().ToArray(); }
		public Component[] GetComponentsInChildren(Type type, bool include_inactive = false)
		{
			List<Component> found = new List<Component>();
			collect(this, type, include_inactive, found);
			return found.ToArray();
		}
		private static void collect(GameObject go, Type type, bool include_inactive, List<Component> found)
		{
			if (!include_inactive && !go.activeInHierarchy) { return; }
			found.AddRange(go.GetComponents(type));
			foreach (Transform child in go.transform) { collect(child.gameObject, type, include_inactive, found); }
		}
		public T[] GetComponentsInParent<T>(bool include_inactive = false)
		{
			List<T> found = new List<T>();
			for (Transform t = transform; t != null; t = t.parent)
			{
				if (include_inactive || t.gameObject.activeInHierarchy) { found.AddRange(t.gameObject.GetComponents<T>()); }
			}
			return found.ToArray();
		}

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.Trim('/').Split(new[] { '/' }, 2);
				foreach (GameObject root in Runtime.scene_objects().Where(g => g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy))
				{
					Transform t = parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
					if (t != null && t.gameObject.activeInHierarchy) { return t.gameObject; }
				}
				return null;
			}
			return Runtime.scene_objects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		/// <summary>
		/// A tag that is not defined gives an empty array here; Unity throws for it.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Runtime.scene_objects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

		public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }
		public void SendMessage(string method, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
			{
				foreach (Component c in m_components.ToArray())
				{
					if (c is MonoBehaviour && !c.m_destroyed) { received |= Runtime.call(c, method, value); }
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + method + " has no receiver!");
			}
		}
		public void SendMessageUpwards(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			// The options are ignored: each object on the way up is sent with DontRequireReceiver,
			// so no error is logged when nothing receives the message, unlike Unity with
			// RequireReceiver.
			for (Transform t = transform; t != null; t = t.parent) { t.gameObject.SendMessage(method, value, SendMessageOptions.DontRequireReceiver); }
		}
		public void BroadcastMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			// Each object, this one and then every child in turn, is sent with
			// DontRequireReceiver, so options never leads to an error for a message nobody
			// receives, unlike Unity with RequireReceiver.
			SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
			foreach (Transform child in transform.Cast<Transform>().ToArray()) { child.gameObject.BroadcastMessage(method, value, options); }
		}
	} // GameObject

	public class Component : Object
	{
		internal GameObject m_game_object;
		internal bool m_awoken;

		public GameObject gameObject { get { return m_game_object; } }
		public Transform transform { get { return m_game_object.transform; } }
		public override string name { get { return m_game_object.name; } set { m_game_object.name = value; } }
		public string tag { get { return m_game_object.tag; } set { m_game_object.tag = value; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public bool CompareTag(string t) { return m_game_object.CompareTag(t); }
		public T GetComponent<T>() { return m_game_object.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_game_object.GetComponent(type); }
		public Component GetComponent(string type) { return m_game_object.GetComponent(type); }
		public T[] GetComponents<T>() { return m_game_object.GetComponents<T>(); }
		public Component[] GetComponents(Type type) { return m_game_object.GetComponents(type); }
		public T GetComponentInChildren<T>() { return m_game_object.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool include_inactive) { return m_game_object.GetComponentInChildren<T>(include_inactive); }
		public Component GetComponentInChildren(Type type) { return m_game_object.GetComponentInChildren(type); }
		public T[] GetComponentsInChildren<T>() { return m_game_object.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool include_inactive) { return m_game_object.GetComponentsInChildren<T>(include_inactive); }
		public T[] GetComponentsInParent<T>(bool include_inactive = false) { return m_game_object.GetComponentsInParent<T>(include_inactive); }
		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_game_object.SendMessage(method, value, options); }
		public void SendMessageUpwards(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_game_object.SendMessageUpwards(method, value, options); }
		public void BroadcastMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_game_object.BroadcastMessage(method, value, options); }
	} // Component

	public class Behaviour : Component
	{
		private bool m_enabled = true;

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value) { return; }
				m_enabled = value;
				Runtime.on_enabled_changed(this);
			}
		}
	} // Behaviour

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Runtime.start_coroutine(this, routine, null); }
		public Coroutine StartCoroutine(string method) { return StartCoroutine(method, null); }
		public Coroutine StartCoroutine(string method, object value)
		{
			return Runtime.start_coroutine(this, (IEnumerator)Runtime.invoke_method(this, method, value), method);
		}
		public void StopCoroutine(string method) { Runtime.stop_coroutines(this, co => co.m_method == method); }
		public void StopCoroutine(IEnumerator routine) { Runtime.stop_coroutines(this, co => co.m_routine == routine); }
		public void StopCoroutine(Coroutine routine) { Runtime.stop_coroutines(this, co => co == routine); }
		public void StopAllCoroutines() { Runtime.stop_coroutines(this, co => true); }

		public void Invoke(string method, float time) { Runtime.invoke(this, method, time); }
		public void CancelInvoke() { Runtime.cancel_invoke(this, null); }
		public void CancelInvoke(string method) { Runtime.cancel_invoke(this, method); }
	} // MonoBehaviour
} // UnityEngine
