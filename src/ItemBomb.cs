/*
 * A bomb item that blasts around a shared explosion target when it touches something new. It takes
 * the target's layer, marks itself exploded for saving, shakes the screen and pushes rigidbodies
 * in a sphere around the target away from it. For a struck spawnable, prize or puzzle it swaps in
 * blast mass and drag that a coroutine restores after the clean-up delay. The target and shake
 * system are static, shared by all bombs and set through set_explosion_target and set_handlers;
 * the shake system must be set before any bomb touches something while a target is set.
 */
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Debug = UnityEngine.Debug;

using static PlayHaven;

public partial class ItemBomb : Saveable
{
	[SerializeField] private float m_explosion_radius = 7f;
	/// <summary>
	/// Impulse size for objects named CoinPlane; other rigidbodies in the blast use the
	/// prizes-or-puzzles force below.
	/// </summary>
	[SerializeField] private float m_explosion_force = 1f;
	/// <summary>
	/// Impulse for other rigidbodies in the blast; a prize or puzzle struck directly gets half of
	/// it when the target has a Sequence component, e.g. 5 gives 2.5.
	/// </summary>
	[SerializeField] private float m_explosion_force_on_prizes_or_puzzles = 5f;
	[SerializeField] private float m_explosion_direction_vertical_modifier = 1f;
	[SerializeField] private float m_maximum_lateral_impulse = 1.5f;
	[SerializeField] private float m_random_torque_magnitude = 5f;
	/// <summary>
	/// Mass and drag given to a struck spawnable, prize or puzzle until WaitThenRestoreC puts its
	/// saved values back.
	/// </summary>
	[SerializeField] private float m_explosion_effect_rigid_body_mass = 10f;
	[SerializeField] private float m_explosion_effect_rigid_body_drag = 1f;
	/// <summary>
	/// Seconds before a hidden bomb is destroyed and before a struck object's mass and drag are
	/// restored.
	/// </summary>
	[SerializeField] private float m_post_explosion_clean_up_delay = 5f;
	[SerializeField] private ShakeSystem.ShakeLevel m_shake_level = ShakeSystem.ShakeLevel.Medium;
	
	[SerializeField] private Sound.SoundFX m_sound_fx = Sound.SoundFX.Special;
	[SerializeField] private Sound.SoundFX m_sound_fx_with_delay = Sound.SoundFX.Special;
	[SerializeField] private float m_sound_fx_delay = 0.2f;
	
	[SerializeField] private string[] m_special_tags;
	
	[SerializeField] private string m_instance_data_save_key = GameSaveKeys.Application;
	
	private List<ObjectPhysicsInfoToRestore> m_object_physics_to_restore = new List<ObjectPhysicsInfoToRestore>();
	
	/// <summary>
	/// Instance IDs already handled by this bomb; nothing here clears it, so the same object is
	/// skipped on a second contact for the bomb's whole life.
	/// </summary>
	private List<int> m_objects_hit = new List<int>();
	
	private const string EXPLODED_SAVE_KEY_SUFFIX = ".exploded";
	private const string LAYER_SAVE_KEY_SUFFIX = ".layer";
	
	private GameObject m_cached_game_object;
	
	// -------------------------------------------------
	// Shake System Singleton
	static private ShakeSystem s_shake_system = null;
	
	private class ObjectPhysicsInfoToRestore
	{
		public float saved_mass;
		public float saved_drag;
		public GameObject game_object;
	}
	
	private bool m_is_inited = false;
	/// <summary>
	/// Set on the first blast; save_instance_data writes nothing until it is true.
	/// </summary>
	private bool m_exploded = false;
	private int m_layer = 0;
	
	static private Transform s_explosion_target = null;
	
	//===========================================================
	//
	//===========================================================
	private void Awake()
	{
		m_cached_game_object = gameObject;
	}
	
	//===========================================================
	//
	//===========================================================
	private void Start()
	{
		validity_checks();
		
		// Remembers the scene layer so it can be saved with the exploded flag.
		m_layer = gameObject.layer;
	}
	
	private void init()
	{
		if (s_shake_system == null)
		{
			Debug.LogWarning("ItemBomb ERROR - Cannot track down ShakeSystem");
			return;
		}
	}
	
	public static void set_handlers(ShakeSystem shake_system)
	{
		s_shake_system = shake_system;
	}
	
	//===========================================================
	//
	//===========================================================
	[Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
		// Special Tags validity checks
		if (m_special_tags == null || m_special_tags.Length <= 0)
		{
			return;
		}
		
		Debug.Assert(m_explosion_radius >= 0 && m_explosion_force >= 0 && m_explosion_force_on_prizes_or_puzzles >= 0, "Explosion radius & force must be non-negative values");
	}
	
	public override void save_instance_data(int identifier)
	{
		if (m_exploded)
		{
			// Keys are the item's index with .exploded and .layer appended, under the object's
			// name; load_instance_data reads the same keys.
			SaveLoad.save_bool(true, m_instance_data_save_key, name, identifier + ".exploded");
			SaveLoad.save_int(m_layer, m_instance_data_save_key, name, identifier + ".layer");
			Debug.LogWarning(identifier+".layer = "+m_layer);
		}
	}
	
	//===========================================================
	//
	//===========================================================
	public override void load_instance_data(int identifier)
	{
		// Missing keys fall back to not exploded and the object's current layer.
		m_exploded = SaveLoad.load_bool(m_instance_data_save_key, name, identifier + ".exploded", false);
		m_layer = SaveLoad.load_int(m_instance_data_save_key, name, identifier + ".layer", gameObject.layer);
		if (m_layer == 18)
		{
			m_layer = 22;
		}
		
		// override legacy save so that you anticipate
		// cases where bomb is already on boom machine
		// and still needs to explode
		gameObject.layer = m_layer;
		
		Debug.LogWarning(identifier+".layer = "+m_layer);
	}
	
	void OnCollisionEnter(Collision collision)
	{
		// With no explosion target set, contacts do nothing and are not recorded.
		if (s_explosion_target == null)
			return;
		
		int hit_id = collision.gameObject.GetInstanceID();
		
		// Inactive objects are skipped before their ID is recorded, so they can still set off the
		// bomb once active.
		if (!collision.gameObject.activeSelf) return;
		
		if (m_objects_hit.Contains(hit_id))
			return;
		
		m_objects_hit.Add(hit_id);
		
		gameObject.layer = s_explosion_target.gameObject.layer;
		m_exploded = true;
		
		// The sphere blast and the shake run for each new object the bomb touches, not only the
		// first.
		apply_effect();
		
		// Shake!
		s_shake_system.set_shake(m_shake_level, false);
		
		ObjectPhysicsInfoToRestore physics_to_restore = null;
		// Spawnables, prizes and puzzles get their mass and drag saved and swapped for the blast
		// values; components are looked up by type name, and the object needs a rigidbody here.
		if (collision.gameObject.GetComponent("Spawnable") != null || collision.gameObject.GetComponent("ItemCollectablePrizeSpawningController") != null || collision.gameObject.GetComponent("ItemCollectablePuzzle") != null)
		{
			// Create a physics info to restore object and save the physics
			physics_to_restore = new ObjectPhysicsInfoToRestore();
			physics_to_restore.game_object = collision.gameObject;
			physics_to_restore.saved_mass = collision.gameObject.rigidbody.mass;
			physics_to_restore.saved_drag = collision.gameObject.rigidbody.drag;
			
			// Negate the mass and drag of the object for now
			collision.gameObject.rigidbody.mass = m_explosion_effect_rigid_body_mass;
			collision.gameObject.rigidbody.drag = m_explosion_effect_rigid_body_drag;
		}
		
		// Apply Force to the object and hide self
		if (PuzzleManager.spot_hit.Contains(collision.contacts[0].point))
		{
			// A first contact point inside PuzzleManager.spot_hit hides and disables the bomb and
			// destroys it after the clean-up delay; otherwise the struck object's renderer is
			// hidden and the bomb stays.
			gameObject.renderer.enabled = false;
			gameObject.collider.enabled = false;
			Destroy(gameObject, m_post_explosion_clean_up_delay);
		}
		else if (collision.gameObject.renderer != null)
		{
			collision.gameObject.renderer.enabled = false;
		}
		
		// The half-force push only happens away from the spot and when the explosion target
		// carries a Sequence component.
		if (!PuzzleManager.spot_hit.Contains(collision.contacts[0].point) && s_explosion_target.GetComponent("Sequence") != null)
		{
			if (collision.gameObject.GetComponent("ItemCollectablePrizeSpawningController") != null || collision.gameObject.GetComponent("ItemCollectablePuzzle") != null)
			{
				//x's half explosion force
				Vector3 impulse = (collision.transform.position - s_explosion_target.position).normalized * (m_explosion_force_on_prizes_or_puzzles * 0.5f);
				collision.gameObject.rigidbody.velocity = Vector3.zero;
				adjust_impulse(ref impulse);
				collision.gameObject.rigidbody.AddForce(impulse, ForceMode.Impulse);				
				
				if (collision.gameObject.GetComponent("ItemCollectablePuzzle") != null)
				{
					Debug.Log("Torque Force = " + m_random_torque_magnitude);
					collision.gameObject.rigidbody.AddTorque(UnityEngine.Random.insideUnitSphere * m_random_torque_magnitude);
				}
				
				// Reached only for a prize or puzzle, so without the prize controller the puzzle
				// component is present and the cast holds.
				if (collision.gameObject.GetComponent<ItemCollectablePrizeSpawningController>() == null)
				{
					((ItemCollectablePuzzle)collision.gameObject.GetComponent("ItemCollectablePuzzle")).hide_plane_and_glow(0f);
				}
			}
		}
		// Check if the collided object is part of the physics saved
		if (physics_to_restore != null)
		{
			// Start the coroutine to restore it after 5 seconds
			m_object_physics_to_restore.Add(physics_to_restore);
			// Each coroutine waits the same delay and removes the front entry, so saved values
			// come back in the order they were added.
			StartCoroutine(WaitThenRestoreC());
		}
	}
	
	//===========================================================
	// Gives the oldest object hit its saved mass and drag back after the clean up delay.
	//===========================================================
	private IEnumerator WaitThenRestoreC()
	{
		yield return new WaitForSeconds(m_post_explosion_clean_up_delay);

		if (m_object_physics_to_restore.Count > 0)
		{
			ObjectPhysicsInfoToRestore physics_to_restore = m_object_physics_to_restore[0];
			m_object_physics_to_restore.RemoveAt(0);

			// Objects destroyed in the meantime are dropped without restoring.
			if (physics_to_restore.game_object != null)
			{
				physics_to_restore.game_object.rigidbody.mass = physics_to_restore.saved_mass;
				physics_to_restore.game_object.rigidbody.drag = physics_to_restore.saved_drag;
			}
		}
	}

	//===========================================================
	//
	//===========================================================
	public static void set_explosion_target(Transform explosion_target)
	{
		s_explosion_target = explosion_target;
	}
	
	private void apply_effect()
	{
		if (s_explosion_target == null)
			return;
		
		Collider[] target_colliders = Physics.OverlapSphere(s_explosion_target.position, m_explosion_radius);
		
		foreach(Collider collider in target_colliders)
		{
			if (!collider.gameObject.activeSelf) continue;
			
			// Only ordinary objects are deduplicated: spawnables, prizes and puzzles are pushed
			// again by each blast this bomb makes.
			if (collider.gameObject.GetComponent("Spawnable") == null && collider.gameObject.GetComponent("ItemCollectablePrizeSpawningController") == null && collider.gameObject.GetComponent("ItemCollectablePuzzle") == null)
			{
				int hit_id = collider.gameObject.GetInstanceID();
				
				if (m_objects_hit.Contains(hit_id))
					continue;
				
				m_objects_hit.Add(hit_id);
			}
			
			// Rigidbodies named exactly CoinPlane take the smaller coin force; any other rigidbody
			// takes the prizes-or-puzzles force.
			if (collider.rigidbody && ((collider.gameObject.name.Equals("CoinPlane"))))
			{
				Vector3 impulse = (collider.transform.position - s_explosion_target.position).normalized * (m_explosion_force);
				collider.gameObject.rigidbody.velocity = Vector3.zero;

				adjust_impulse(ref impulse);

				collider.gameObject.rigidbody.AddForce(impulse, ForceMode.Impulse);
				// insideUnitSphere has length at most 1, so the torque's size is at most the set
				// magnitude, 5 by default.
				collider.gameObject.rigidbody.AddTorque(UnityEngine.Random.insideUnitSphere * m_random_torque_magnitude);
			} 
			else if (collider.rigidbody)
			{
				Vector3 impulse = (collider.transform.position - s_explosion_target.position).normalized * (m_explosion_force_on_prizes_or_puzzles);
				collider.gameObject.rigidbody.velocity = Vector3.zero;

				adjust_impulse(ref impulse);

				collider.gameObject.rigidbody.AddForce(impulse, ForceMode.Impulse);
				collider.gameObject.rigidbody.AddTorque(UnityEngine.Random.insideUnitSphere * m_random_torque_magnitude);
			}

			// trigger only
			if (collider.gameObject.GetComponent("Spawnable") == null)
			{
				// A fan proxy in the blast hides its own renderer and makes the bomb disable its
				// collider and destroy itself after the clean-up delay.
				if (collider.GetComponent("FanProxyCollider") != null)
				{
					gameObject.collider.enabled = false;
					Destroy(gameObject, m_post_explosion_clean_up_delay);
					collider.gameObject.renderer.enabled = false;
				}
			}
		}
		// The blast's UI part comes after it, passing over the objects the blast hit.
		apply_effect_ui();
	}

	private void apply_effect_ui()
	{
		if (s_explosion_target == null)
		{
			return;
		}

		// Same sphere query and dedupe as apply_effect; because apply_effect has just recorded the
		// ordinary objects' IDs, those are skipped here and only spawnables, prizes and puzzles
		// reach the impulse steps.
		Collider[] target_colliders = Physics.OverlapSphere(s_explosion_target.position, m_explosion_radius);

		foreach (Collider collider in target_colliders)
		{
			if (!collider.gameObject.activeSelf) continue;

			if (collider.gameObject.GetComponent("Spawnable") == null && collider.gameObject.GetComponent("ItemCollectablePrizeSpawningController") == null && collider.gameObject.GetComponent("ItemCollectablePuzzle") == null)
			{
				int hit_id = collider.gameObject.GetInstanceID();

				if (m_objects_hit.Contains(hit_id))
					continue;

				m_objects_hit.Add(hit_id);
			}

			if (collider.rigidbody && ((collider.gameObject.name.Equals("CoinPlane"))))
			{
				Vector3 impulse = (collider.gameObject.transform.position - s_explosion_target.position).normalized * (m_explosion_force);

				adjust_impulse(ref impulse);
			}
			else if (collider.rigidbody)
			{
				Vector3 impulse = (collider.gameObject.transform.position - s_explosion_target.position).normalized * (m_explosion_force_on_prizes_or_puzzles);

				adjust_impulse(ref impulse);
			}
		}
	}

	/// <summary>
	/// E.g. impulse (3,0,4) with a modifier of 2 becomes (3,0,8); x and y are left as they are.
	/// </summary>
	private void adjust_impulse(ref Vector3 impulse)
	{
		// Add more vertical force.
		impulse.z *= m_explosion_direction_vertical_modifier;
	}
}
