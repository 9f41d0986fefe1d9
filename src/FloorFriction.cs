/*
 * Maps the number of coins on the board to a friction level index through a threshold table,
 * unless ConfigRestorer.UseOriginalFriction is set; the physic materials array is checked only in
 * the editor.
 */
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using UnityEngine;

[RequireComponent (typeof(BoxCollider))]
public class FloorFriction : MonoBehaviour
{
	[SerializeField] private PhysicMaterial[] m_floor_gameplay_balance_physic_materials;
  
  	private int m_friction_level;
  
  	private BoxCollider m_cached_collider;
	
	private static readonly int[] FRICTION_LEVEL_PER_TOTAL_COINS = {2, 3, 4, 5, 6, 7, 8, 9, 10, 12};

	//===========================================================
	//MonoBehaviour messages
	//===========================================================
	void Awake()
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
		Debug.Assert(m_floor_gameplay_balance_physic_materials != null, "m_floor_gameplay_balance_physic_materials undefined");
	}

	//===========================================================
	//
	//===========================================================
	public void set_total_coins(int total_coins)
	{
		if (ConfigRestorer.UseOriginalFriction) return;
		
		// Find the friction level
		int friction_level = 0;
		// Scans thresholds from the highest down to index 1 and stops at the first one reached;
		// index 0's threshold is never tested, so anything under 3 coins ends at level 0. E.g. 7
		// coins gives level 5, 11 gives level 8, 40 gives level 9.
		for (friction_level = FRICTION_LEVEL_PER_TOTAL_COINS.Length - 1; friction_level >= 1; friction_level--)
		{
			if (total_coins >= FRICTION_LEVEL_PER_TOTAL_COINS[friction_level]) break;
		}

		if (m_friction_level != friction_level)
		{
			m_friction_level = friction_level;
		}
	}
}
