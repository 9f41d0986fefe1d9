// Stand-ins for the Unity engine's Rigidbody and colliders: a body that is not kinematic moves by its velocity
// each fixed step (no gravity, no contacts); AddForce changes the velocity by force / mass. Contacts are not
// simulated: the start program delivers OnTriggerEnter and OnCollisionEnter when told to. Raycast and OverlapSphere
// test against the bounds of the active colliders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public float drag;
		public float angularDrag;
		public bool isKinematic;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			// ForceMode.Force and ForceMode.Acceleration are not multiplied by the fixed time step
			// here, so they act like Impulse and VelocityChange. Unity scales them by
			// Time.fixedDeltaTime.
			velocity += mode == ForceMode.Force || mode == ForceMode.Impulse ? force / mass : force;
		}
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
		{
			angularVelocity += mode == ForceMode.Force || mode == ForceMode.Impulse ? torque / mass : torque;
		}

		internal void step(float dt)
		{
			if (isKinematic) { return; }
			velocity = velocity * Mathf.Clamp01(1f - drag * dt);
			transform.position += velocity * dt;
		}
	} // Rigidbody

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
		public PhysicMaterial material;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		public Rigidbody attachedRigidbody { get { return GetComponentsInParent<Rigidbody>(true).Length > 0 ? GetComponentsInParent<Rigidbody>(true)[0] : null; } }
	} // Collider

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		/// <summary>
		/// Rotation is ignored here: the box is only moved and scaled. Unity's bounds enclose the
		/// rotated box.
		/// </summary>
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale)); } }
	} // BoxCollider

	public enum PhysicMaterialCombine { Average, Multiply, Minimum, Maximum }

	public class PhysicMaterial : Object
	{
		public float dynamicFriction;
		public float staticFriction;
		public float bounciness;
		public PhysicMaterialCombine frictionCombine;
		public PhysicMaterialCombine bounceCombine;
	} // PhysicMaterial

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents { get { return size * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public bool Contains(Vector3 p) { return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z; }
	} // Bounds

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	} // Ray

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		/// <summary>
		/// This throws when collider is null. Unity returns the attached Rigidbody's transform if
		/// there is one, otherwise the collider's transform, or null.
		/// </summary>
		public Transform transform { get { return collider.transform; } }
	} // RaycastHit

	public static class Physics
	{
		private static IEnumerable<Collider> active(int layer_mask)
		{
			return Object.FindObjectsOfType<Collider>().Where(c => c.enabled && (layer_mask & (1 << c.gameObject.layer)) != 0);
		}

		// The nearest collider whose bounds the ray meets (slab test).
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance = float.PositiveInfinity, int layer_mask = -1)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			foreach (Collider c in active(layer_mask))
			{
				Bounds b = c.bounds;
				float near = 0f, far = distance;
				bool missed = false;
				for (int axis = 0; axis < 3 && !missed; axis++)
				{
					float o = axis == 0 ? ray.origin.x : axis == 1 ? ray.origin.y : ray.origin.z;
					float d = axis == 0 ? ray.direction.x : axis == 1 ? ray.direction.y : ray.direction.z;
					float lo = axis == 0 ? b.min.x : axis == 1 ? b.min.y : b.min.z;
					float hi = axis == 0 ? b.max.x : axis == 1 ? b.max.y : b.max.z;
					if (Math.Abs(d) < 1e-8f) { missed = o < lo || o > hi; continue; }
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
					missed = near > far;
				}
				// A ray that starts inside the bounds hits here at distance 0. Unity's Raycast
				// does not detect colliders that contain the ray origin.
				if (!missed && near < hit.distance) { hit = new RaycastHit { collider = c, distance = near, point = ray.GetPoint(near) }; }
			}
			return hit.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layer_mask = -1)
		{
			return active(layer_mask).Where(c =>
			{
				Bounds b = c.bounds;
				Vector3 nearest = new Vector3(Mathf.Clamp(position.x, b.min.x, b.max.x), Mathf.Clamp(position.y, b.min.y, b.max.y), Mathf.Clamp(position.z, b.min.z, b.max.z));
				return (nearest - position).sqrMagnitude <= radius * radius;
			}).ToArray();
		}
	} // Physics

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
	} // ContactPoint

	// The contact points are the collider's position, as no contact is simulated.
	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts { get { return new[] { new ContactPoint { point = collider.transform.position } }; } }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
		public Transform transform { get { return collider.transform; } }
	} // Collision
} // UnityEngine
