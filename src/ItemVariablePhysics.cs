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

	// Board depths between which the mass and angular drag go from their start to their end values.
	private const float LERP_START_POSITION_Z = 0.0898982f;
	private const float LERP_END_POSITION_Z = -2.011883f;

	private void Awake()
	{
		m_cached_transform = transform;
		m_cached_rigid_body = rigidbody;
	}

	private void Start()
	{
		StartCoroutine(WaitThenUpdateMassLogic());
	}

	/// <summary>
	/// Every interval, sets the mass and angular drag of the item from how far it has been pushed
	/// along the board.
	/// </summary>
	private System.Collections.IEnumerator WaitThenUpdateMassLogic()
	{
		while (true)
		{
			yield return new WaitForSeconds(PHYSICS_UPDATE_INTERVAL);

			if (m_cached_rigid_body == null)
			{
				continue;
			}

			float t = 0.0f;

			switch (m_lerp_type)
			{
				case VariableType.LerpPositionZ:
					t = Mathf.InverseLerp(LERP_START_POSITION_Z, LERP_END_POSITION_Z, m_cached_transform.position.z);
					break;
			}

			m_cached_rigid_body.mass = Mathf.Max(MIN_MASS, Mathf.Lerp(m_starting_mass, m_ending_mass, t));
			m_cached_rigid_body.angularDrag = Mathf.Lerp(m_angular_drag_start, m_angular_drag_end, t);
		}
	}
}
