// Stand-ins for the Unity engine's Rigidbody and colliders: a body that is not kinematic moves by its velocity
// each fixed step (no gravity, no contacts); AddForce changes the velocity by force / mass. Contacts are not
// simulated: the start program delivers OnTriggerEnter and OnCollisionEnter when told to.
namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public float drag;
		public bool isKinematic;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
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
		public Rigidbody attachedRigidbody { get { return GetComponentsInParent<Rigidbody>(true).Length > 0 ? GetComponentsInParent<Rigidbody>(true)[0] : null; } }
	} // Collider

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	} // BoxCollider

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
		public Transform transform { get { return collider.transform; } }
	} // Collision
} // UnityEngine
