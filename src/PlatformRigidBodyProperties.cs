/*
 * Keeps per-platform mass, drag and angular drag as PlatformFloat values. Awake runs only the
 * editor-only check, which is empty, so none of these values reach the Rigidbody here.
 */
using UnityEngine;
using System.Diagnostics;

[RequireComponent(typeof(Rigidbody))]
public class PlatformRigidBodyProperties : MonoBehaviour
{
	[SerializeField] private PlatformFloat m_platform_mass;
	[SerializeField] private PlatformFloat m_platform_drag;
	[SerializeField] private PlatformFloat m_platform_angular_drag;
	
	private void Awake()
	{
		this.validity_checks();

		return;
	} // Awake()

	[Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
		return;
	} // validity_checks()
} // public class PlatformRigidBodyProperties : MonoBehaviour
