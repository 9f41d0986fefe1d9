/*
 * Spawns a set number of items after a bonus-item purchase, one every `m_spawn_interval` seconds.
 * Each item is pushed in a random direction, placed at the spawn point converted from screen to
 * world space, and grown from the initial to the final scale. Subclasses supply `create_items` and
 * `apply_spawn_forces` and can hook `finish_spawning`.
 */
using UnityEngine;
using System.Collections;

/*
 * Base class for spawning items on purchase of a particular bonus item
 */ 
public abstract partial class BonusItemSpawner : PremiumItem
{
	[SerializeField] protected Transform m_spawn_point;

	[SerializeField] private int m_num_items_to_spawn; // number of items to spawn when apply_effects is called
	[SerializeField] private float m_spawn_force_multiplier; // Multiplier to apply when spawning items
	[SerializeField] private float m_spawn_interval; // interval between each spawn
	[SerializeField] private float m_initial_scale_factor; // item is spawned with a scale applied
	[SerializeField] private float m_final_scale_factor; 
	[SerializeField] private float m_scale_duration; 

	protected BonusItemSpawner () {}

	[System.Diagnostics.Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{

	}

	protected override void Awake ()
	{
		base.Awake ();

		validity_checks(); // check setup
	}

	/// <summary>
	/// Spawn item(s)
	/// </summary>
	protected override void apply_effects ()
	{
		StartCoroutine(spawn_items_over_interval_coroutine());
	}

	private IEnumerator spawn_items_over_interval_coroutine()
	{
		GameObject[] items = create_items(m_num_items_to_spawn);

		// Starting at the full interval makes the first item appear at once. With an interval of
		// 0.5 and 3 items, they spawn at about 0, 0.5 and 1.0 seconds.
		float time_elapsed = m_spawn_interval;

		for (int i = 0; i < items.Length; ++i)
		{
			GameObject item = items[i];

			while (time_elapsed < m_spawn_interval)
			{
				yield return null;
				time_elapsed += Time.deltaTime;
			}

			time_elapsed = 0.0f;

			// Takes a random unit direction and scales it by the multiplier.
			Vector3 spawn_force = Random.rotation*Vector3.forward;
			spawn_force *= m_spawn_force_multiplier;

			apply_spawn_forces(item, spawn_force);

			item.transform.position = Camera.main.ScreenToWorldPoint(m_spawn_point.position); // has to be done after spawning otherwise ScreenToWorldPoint does not work
			item.transform.rotation = transform.rotation;
			item.transform.localScale = new Vector3(m_initial_scale_factor,m_initial_scale_factor,m_initial_scale_factor);

			StartCoroutine(reset_scale_coroutine(item));
		}

		// Runs after the last item is placed, while items may still be growing.
		finish_spawning();

		yield break;
	}

	// Makes the items that a purchase spawns.
	protected abstract GameObject[] create_items(int num_items);

	// Pushes a spawned item with the given force.
	protected abstract void apply_spawn_forces(GameObject item, Vector3 spawn_force);

	protected virtual void finish_spawning()
	{
		// The purchase's effect ends with its last item spawned.
		m_is_active = false;
	}

	private IEnumerator reset_scale_coroutine(GameObject item)
	{
		float time_elapsed = 0.0f;
		Transform item_transform = item.transform;
		// The step is worked out once from the current frame time. With scales going from 0.5 to
		// 1, a duration of 0.5 s and a delta of 0.02, each frame adds 0.02.
		float scale_increment = ((m_final_scale_factor - m_initial_scale_factor) / m_scale_duration) * Time.deltaTime;

		while (time_elapsed < m_scale_duration)
		{
			item_transform.localScale = new Vector3(item_transform.localScale.x + scale_increment, item_transform.localScale.y + scale_increment, item_transform.localScale.z + scale_increment);

			time_elapsed += Time.deltaTime;
			yield return null;
		}

		// Snaps to the exact final scale, whatever the per-frame steps added up to.
		item_transform.localScale = new Vector3(m_final_scale_factor,m_final_scale_factor,m_final_scale_factor); // ensure scale ends as we expect

		yield break;
	}
}
