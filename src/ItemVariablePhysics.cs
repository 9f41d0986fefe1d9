using UnityEngine;

public partial class ItemVariablePhysics : MonoBehaviour
{
	public enum VariableType
	{
		LerpPositionZ
	}

	[SerializeField] private VariableType m_lerp_type = VariableType.LerpPositionZ;
	[SerializeField] private float m_starting_mass;
	[SerializeField] private float m_ending_mass;

	[SerializeField] private float m_angular_drag_start;
	[SerializeField] private float m_angular_drag_end;

	private Transform m_cached_transform;
	private Rigidbody m_cached_rigid_body;

	private const float MIN_MASS = 0.1f;
	private const float PHYSICS_UPDATE_INTERVAL = 1f;

	private void Awake()
	{
		m_cached_transform = transform;
		m_cached_rigid_body = rigidbody;
	}

	private void Start()
	{
		StartCoroutine(WaitThenUpdateMassLogic());
	}
}
