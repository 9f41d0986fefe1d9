/*
 * Puts a shine material on this object's renderer while enabled and starts the shine coroutine by
 * name; on disable or destroy it destroys the renderer's material instance and clears the
 * reference.
 */
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using UnityEngine;

[RequireComponent (typeof (Renderer))]
public class LockedShine : MonoBehaviour
{
	[SerializeField] private Material m_shine_material;
	[SerializeField] private float m_shine_interval;
	[SerializeField] private float m_shine_speed;
	[SerializeField] private float m_shine_duration;

	private float m_shine_timer;

	private Renderer m_renderer;
	private Material m_renderer_material;

	//===========================================================
	// 
	//===========================================================
	private void Awake()
	{
		//##### DEBUG
		validity_checks();
	}

	//===========================================================
	// 
	//===========================================================
	[Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
		Debug.Assert(m_shine_interval >= 0, "m_shine_interval must be non-negative");
		Debug.Assert(m_shine_duration >= 0, "m_shine_duration must be non-negative");
	}

	//===========================================================
	// 
	//===========================================================
	private void OnEnable()
	{
		m_renderer = renderer;
		m_renderer.material = m_shine_material;
		// Reading Renderer.material makes a per-renderer copy of the shared shine material, so
		// this instance is the one later freed, not the asset.
		m_renderer_material = m_renderer.material;

		// Started by name, so it can also be stopped by the same string.
		StartCoroutine("coroutine_logic");
	}

	//===========================================================
	//
	//===========================================================
	private void OnDisable()
	{
		free_material();
	}
	
	//===========================================================
	// 
	//===========================================================
	private void OnDestroy()
	{
		free_material();
	}
	
	//===========================================================
	// 
	//===========================================================
	private void free_material()
	{
		// m_renderer is set only in OnEnable, so an object destroyed before ever being enabled
		// skips the cleanup.
		if (m_renderer == null)
		{
			return;
		}

		// Destroy the material instance if we can
		Material material = m_renderer.material;
		if (material != null)
		{
			// Destroying the instance rather than the asset keeps m_shine_material usable for the
			// next OnEnable.
			Destroy(material);
		}

		// Null out the material reference
		m_renderer.material = null;
	}
}
