// Stand-in for the Unity engine's Transform: parent and children, local and world position, rotation and
// scale, and find by path.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps the parent link and the child lists in step, and computes world values from local ones
	/// up the parent chain. It also tells Runtime when reparenting changes whether the object is
	/// active.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		private Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();

		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return m_parent; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform new_parent, bool world_position_stays = true)
		{
			Vector3 world_position = position;
			Quaternion world_rotation = rotation;
			bool was_active = gameObject.activeInHierarchy;
			if (m_parent != null) { m_parent.m_children.Remove(this); }
			m_parent = new_parent;
			if (m_parent != null) { m_parent.m_children.Add(this); }
			// Only position and rotation are kept here, unlike Unity, which also adjusts
			// localScale to keep the world scale.
			if (world_position_stays)
			{
				position = world_position;
				rotation = world_rotation;
			}
			if (was_active != gameObject.activeInHierarchy) { Runtime.on_activation_changed(gameObject, !was_active); }
		}

		public Transform root { get { return m_parent == null ? this : m_parent.root; } }
		public int childCount { get { return m_children.Count; } }
		public Transform GetChild(int index) { return m_children[index]; }
		public IEnumerator GetEnumerator() { return new List<Transform>(m_children).GetEnumerator(); }

		public Transform Find(string path)
		{
			Transform current = this;
			foreach (string part in path.Split('/'))
			{
				current = current.m_children.Find(c => c.name == part);
				if (current == null) { return null; }
			}
			return current;
		}
		public Transform FindChild(string path) { return Find(path); }

		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.TransformPoint(localPosition); }
			set { localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return m_parent == null ? localRotation : m_parent.rotation * localRotation; }
			set { localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale
		{
			get { return m_parent == null ? localScale : Vector3.Scale(m_parent.lossyScale, localScale); }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 local = localRotation * Vector3.Scale(localScale, point) + localPosition;
			return m_parent == null ? local : m_parent.TransformPoint(local);
		}
		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 local = m_parent == null ? point : m_parent.InverseTransformPoint(point);
			Vector3 unrotated = Quaternion.Inverse(localRotation) * (local - localPosition);
			return new Vector3(unrotated.x / localScale.x, unrotated.y / localScale.y, unrotated.z / localScale.z);
		}
	} // Transform
} // UnityEngine
