// The engine's part of the Unity stand-in: the live objects, the messages in the engine's order, coroutines,
// Invoke, Destroy at the end of the frame and the frame loop with simulated time. The start program (play/)
// builds the scene between begin_load and end_load and calls frame() for each frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction
	{
		internal virtual bool keep_waiting() { return false; }
	} // YieldInstruction

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_seconds;
		internal float m_until = -1f;
		public WaitForSeconds(float seconds) { m_seconds = seconds; }
		internal override bool keep_waiting()
		{
			if (m_until < 0f) { m_until = Time.time + m_seconds; }
			return Time.time < m_until;
		}
	} // WaitForSeconds

	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_owner;
		internal IEnumerator m_routine;
		internal string m_method;
		internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		internal object m_waiting_for;
		internal int m_yield_frame;
		internal bool m_done;
		internal override bool keep_waiting() { return !m_done; }
	} // Coroutine

	public static class Runtime
	{
		private class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float time;
		}

		private static readonly List<GameObject> s_objects = new List<GameObject>();
		private static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		private static readonly List<Invocation> s_invocations = new List<Invocation>();
		private static readonly List<Object> s_pending_destroy = new List<Object>();
		private static readonly List<KeyValuePair<float, Object>> s_timed_destroy = new List<KeyValuePair<float, Object>>();
		private static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();
		private static bool s_loading;
		private static double s_fixed_accumulator;

		public static bool quit_requested { get; internal set; }

		// ---- the scene

		internal static void register(GameObject go) { s_objects.Add(go); }
		internal static IEnumerable<GameObject> scene_objects() { return s_objects.Where(g => !g.m_destroyed).ToArray(); }

		public static void begin_load() { s_loading = true; }

		public static void end_load()
		{
			s_loading = false;
			foreach (GameObject go in scene_objects())
			{
				if (go.activeInHierarchy) { wake(go); }
			}
		}

		// Takes a tree out of the scene: it becomes an asset, as a prefab is, that Instantiate copies.
		public static GameObject make_prefab(GameObject go)
		{
			foreach (GameObject part in tree(go))
			{
				part.m_asset = true;
				s_objects.Remove(part);
			}
			return go;
		}

		public static void reset()
		{
			// The scene before is unloaded: its objects are destroyed, as a scene load does.
			foreach (GameObject go in scene_objects())
			{
				if (go.transform.parent == null) { destroy_now(go); }
			}
			s_objects.Clear();
			s_coroutines.Clear();
			s_invocations.Clear();
			s_pending_destroy.Clear();
			s_timed_destroy.Clear();
			s_fixed_accumulator = 0;
			quit_requested = false;
			Time.reset();
			PlayerPrefs.reset();
			Random.reset();
		}

		private static List<GameObject> tree(GameObject go)
		{
			List<GameObject> all = new List<GameObject> { go };
			foreach (Transform child in go.transform.m_children.ToArray()) { all.AddRange(tree(child.gameObject)); }
			return all;
		}

		internal static IEnumerable<Object> find_objects(Type type)
		{
			IEnumerable<GameObject> active = scene_objects().Where(g => g.activeInHierarchy);
			if (type == typeof(GameObject)) { return active.Cast<Object>().ToArray(); }
			return active.SelectMany(g => g.m_components).Where(c => type.IsInstanceOfType(c) && !c.m_destroyed).Cast<Object>().ToArray();
		}

		// ---- the messages

		private static MethodInfo find_method(Type type, string name)
		{
			MethodInfo found;
			if (s_methods.TryGetValue((type, name), out found)) { return found; }
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod);
			}
			s_methods[(type, name)] = found;
			return found;
		}

		internal static object invoke_method(Component target, string name, object value)
		{
			MethodInfo method = find_method(target.GetType(), name);
			if (method == null) { return null; }
			object[] args = method.GetParameters().Length == 1 ? new[] { value } : null;
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		// Calls a message by name, whatever its access; a coroutine message is started as one.
		internal static bool call(Component target, string name, object value = null)
		{
			if (find_method(target.GetType(), name) == null) { return false; }
			object result = invoke_method(target, name, value);
			if (result is IEnumerator routine && target is MonoBehaviour mb && !target.m_destroyed) { start_coroutine(mb, routine, name); }
			return true;
		}

		private static bool is_live(Behaviour b)
		{
			return !b.m_destroyed && b.m_awoken && b.enabled && b.gameObject.activeInHierarchy;
		}

		private static void wake(GameObject go)
		{
			foreach (Component c in go.m_components.ToArray())
			{
				if (!go.activeInHierarchy) { return; }
				wake(c);
			}
			foreach (Transform child in go.transform.m_children.ToArray())
			{
				if (child.gameObject.activeInHierarchy) { wake(child.gameObject); }
			}
		}

		private static void wake(Component c)
		{
			if (c.m_destroyed) { return; }
			if (!c.m_awoken)
			{
				c.m_awoken = true;
				if (c is MonoBehaviour) { call(c, "Awake"); }
			}
			if (c is MonoBehaviour mb && mb.enabled && !mb.m_destroyed) { call(mb, "OnEnable"); }
		}

		internal static void on_component_added(Component c)
		{
			if (!s_loading && !c.gameObject.m_asset && c.gameObject.activeInHierarchy) { wake(c); }
		}

		internal static void on_activation_changed(GameObject go, bool now_active)
		{
			if (s_loading || go.m_asset) { return; }
			if (now_active) { wake(go); return; }
			foreach (GameObject part in tree(go))
			{
				foreach (MonoBehaviour mb in part.m_components.OfType<MonoBehaviour>().ToArray())
				{
					if (mb.m_awoken && mb.enabled && !mb.m_destroyed) { call(mb, "OnDisable"); }
					stop_coroutines(mb, co => true);
				}
			}
		}

		internal static void on_enabled_changed(Behaviour b)
		{
			if (s_loading || b.gameObject.m_asset || !b.gameObject.activeInHierarchy || !(b is MonoBehaviour)) { return; }
			if (!b.m_awoken) { wake(b); return; }
			call(b, b.enabled ? "OnEnable" : "OnDisable");
		}

		private static readonly HashSet<Component> s_started = new HashSet<Component>();

		private static List<MonoBehaviour> live_behaviours()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in s_objects.ToArray())
			{
				if (go.m_destroyed || !go.activeInHierarchy) { continue; }
				foreach (Component c in go.m_components) { if (c is MonoBehaviour mb && is_live(mb)) { live.Add(mb); } }
			}
			return live;
		}

		private static void run_starts()
		{
			foreach (MonoBehaviour mb in live_behaviours())
			{
				if (is_live(mb) && s_started.Add(mb)) { call(mb, "Start"); }
			}
		}

		private static void broadcast(string message, object value = null)
		{
			foreach (MonoBehaviour mb in live_behaviours())
			{
				if (is_live(mb) && find_method(mb.GetType(), message) != null) { call(mb, message, value); }
			}
		}

		// ---- coroutines and Invoke

		internal static Coroutine start_coroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			Coroutine co = new Coroutine { m_owner = owner, m_routine = routine, m_method = method };
			if (routine == null) { co.m_done = true; return co; }
			co.m_stack.Push(routine);
			s_coroutines.Add(co);
			step(co);
			return co;
		}

		internal static void stop_coroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine co in s_coroutines.Where(c => c.m_owner == (object)owner && which(c)).ToArray())
			{
				co.m_done = true;
				s_coroutines.Remove(co);
			}
		}

		private static void step(Coroutine co)
		{
			while (!co.m_done)
			{
				IEnumerator top = co.m_stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					moved = false;
					co.m_stack.Clear();
				}
				if (!moved)
				{
					if (co.m_stack.Count > 0) { co.m_stack.Pop(); }
					if (co.m_stack.Count == 0)
					{
						co.m_done = true;
						s_coroutines.Remove(co);
					}
					continue;
				}
				if (top.Current is IEnumerator nested)
				{
					co.m_stack.Push(nested);
					continue;
				}
				co.m_waiting_for = top.Current;
				co.m_yield_frame = Time.frameCount;
				if (co.m_waiting_for is YieldInstruction wait) { wait.keep_waiting(); }
				return;
			}
		}

		private static void resume(Func<object, bool> phase)
		{
			foreach (Coroutine co in s_coroutines.ToArray())
			{
				if (co.m_done || !s_coroutines.Contains(co)) { continue; }
				if (!co.m_owner || !co.m_owner.gameObject.activeInHierarchy) { s_coroutines.Remove(co); continue; }
				if (!phase(co.m_waiting_for)) { continue; }
				if (co.m_waiting_for is YieldInstruction wait && wait.keep_waiting()) { continue; }
				if (co.m_waiting_for == null && co.m_yield_frame >= Time.frameCount) { continue; }
				step(co);
			}
		}

		internal static void invoke(MonoBehaviour owner, string method, float time)
		{
			s_invocations.Add(new Invocation { owner = owner, method = method, time = Time.time + time });
		}

		internal static void cancel_invoke(MonoBehaviour owner, string method)
		{
			s_invocations.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
		}

		private static void run_invocations()
		{
			foreach (Invocation due in s_invocations.Where(i => i.time <= Time.time).ToArray())
			{
				if (!s_invocations.Contains(due)) { continue; }
				s_invocations.Remove(due);
				if (!due.owner) { continue; }
				call(due.owner, due.method);
			}
		}

		// ---- Destroy and Instantiate

		internal static void destroy_later(Object obj, float delay)
		{
			if (!obj) { return; }
			if (delay > 0f) { s_timed_destroy.Add(new KeyValuePair<float, Object>(Time.time + delay, obj)); }
			else if (!s_pending_destroy.Contains(obj)) { s_pending_destroy.Add(obj); }
		}

		internal static void destroy_now(Object obj)
		{
			if (!obj) { return; }
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.m_children.ToArray()) { destroy_now(child.gameObject); }
				foreach (Component c in go.m_components.ToArray()) { destroy_component(c); }
				go.transform.parent?.m_children.Remove(go.transform);
				go.m_destroyed = true;
				s_objects.Remove(go);
			}
			else if (obj is Component c)
			{
				destroy_component(c);
				c.gameObject.m_components.Remove(c);
			}
			else
			{
				obj.m_destroyed = true;
			}
		}

		private static void destroy_component(Component c)
		{
			if (c.m_destroyed) { return; }
			if (c is MonoBehaviour mb && !c.gameObject.m_asset)
			{
				if (is_live(mb)) { call(mb, "OnDisable"); }
				if (mb.m_awoken) { call(mb, "OnDestroy"); }
				stop_coroutines(mb, co => true);
				cancel_invoke(mb, null);
			}
			c.m_destroyed = true;
			s_started.Remove(c);
		}

		internal static Object clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original is Component oc ? oc.gameObject : original as GameObject;
			// An object that is neither a GameObject nor a component comes back as the same
			// instance, not copied, unlike Unity, whose Instantiate makes a new copy of such an
			// object.
			if (source == null) { return original; }
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			bool was_loading = s_loading;
			s_loading = true;
			GameObject copy = copy_tree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in map.ToArray())
			{
				if (pair.Key is Component from && !(from is Transform)) { copy_fields(from, pair.Value, map); }
			}
			if (position.HasValue) { copy.transform.position = position.Value; }
			if (rotation.HasValue) { copy.transform.rotation = rotation.Value; }
			s_loading = was_loading;
			if (!s_loading && copy.activeInHierarchy) { wake(copy); }
			return (Object)map[original];
		}

		private static GameObject copy_tree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			copy.m_active_self = source.m_active_self;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.SetParent(parent, false);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.m_components)
			{
				if (c is Transform || c.m_destroyed) { continue; }
				Component made = (Component)Activator.CreateInstance(c.GetType(), true);
				made.m_game_object = copy;
				if (c is Behaviour b) { ((Behaviour)made).enabled = b.enabled; }
				copy.m_components.Add(made);
				map[c] = made;
			}
			foreach (Transform child in source.transform.m_children) { copy_tree(child.gameObject, copy.transform, map); }
			return copy;
		}

		// The engine's loader leaves no serialized array, list or serializable class null: an empty one stands there.
		internal static void fill_serialized(object target, int depth = 0)
		{
			if (depth > 4) { return; }
			for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!is_serialized(f) || f.GetValue(target) != null) { continue; }
					Type ft = f.FieldType;
					if (ft.IsArray) { f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0)); }
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) { f.SetValue(target, Activator.CreateInstance(ft)); }
					else if (ft.IsClass && !ft.IsAbstract && ft != typeof(string) && !typeof(Object).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft)
						&& ft.IsSerializable && ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
					{
						object value = Activator.CreateInstance(ft, true);
						fill_serialized(value, depth + 1);
						f.SetValue(target, value);
					}
				}
			}
		}

		private static bool is_serialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) { return false; }
			return f.IsPublic || f.GetCustomAttribute<SerializeField>() != null;
		}

		private static void copy_fields(object from, object to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (is_serialized(f)) { f.SetValue(to, copy_value(f.GetValue(from), map)); }
				}
			}
		}

		private static object copy_value(object value, Dictionary<object, object> map)
		{
			if (value == null || value is string || value.GetType().IsValueType) { return value; }
			object mapped;
			if (value is Object) { return map.TryGetValue(value, out mapped) ? mapped : value; }
			if (value is Array array)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) { copy.SetValue(copy_value(array.GetValue(i), map), i); }
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) { copy.Add(copy_value(item, map)); }
				return copy;
			}
			if (value.GetType().IsSerializable && !(value is Delegate))
			{
				object copy = Activator.CreateInstance(value.GetType(), true);
				copy_fields(value, copy, map);
				return copy;
			}
			return value;
		}

		// ---- the frame

		public static void frame()
		{
			Time.advance();
			run_starts();
			s_fixed_accumulator += Time.deltaTime;
			while (s_fixed_accumulator >= Time.fixedDeltaTime - 1e-6)
			{
				s_fixed_accumulator -= Time.fixedDeltaTime;
				broadcast("FixedUpdate");
				foreach (Rigidbody body in find_objects(typeof(Rigidbody)).Cast<Rigidbody>()) { body.step(Time.fixedDeltaTime); }
				resume(w => w is WaitForFixedUpdate);
			}
			run_starts();
			broadcast("Update");
			resume(w => !(w is WaitForFixedUpdate) && !(w is WaitForEndOfFrame));
			run_invocations();
			foreach (KeyValuePair<float, Object> due in s_timed_destroy.Where(p => p.Key <= Time.time).ToArray())
			{
				s_timed_destroy.Remove(due);
				destroy_later(due.Value, 0f);
			}
			broadcast("LateUpdate");
			resume(w => w is WaitForEndOfFrame);
			while (s_pending_destroy.Count > 0)
			{
				Object obj = s_pending_destroy[0];
				s_pending_destroy.RemoveAt(0);
				destroy_now(obj);
			}
		}

		public static void pause(bool paused) { broadcast("OnApplicationPause", paused); }

		// The application quits: OnApplicationQuit, then every object goes as the engine unloads it.
		public static void quit()
		{
			broadcast("OnApplicationQuit");
			PlayerPrefs.Save();
			foreach (GameObject go in scene_objects().Where(g => g.transform.parent == null)) { destroy_now(go); }
			quit_requested = true;
		}
	} // Runtime
} // UnityEngine
