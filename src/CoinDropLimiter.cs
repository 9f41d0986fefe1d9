/*
 * Tracks how many coin-drop indicators are free. The total is six times the player's drop
 * multiplier bonus, and each used indicator stays taken until its regeneration time passes.
 * remove_indicator takes one by queuing an expiry time, and Update frees every expired one each
 * frame, asking TopperManager to regenerate payloads once when any were freed.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class CoinDropLimiter : MonoBehaviour
{
	private const int DEFAULT_INDICATOR_LIMIT = 6;

	[SerializeField] PlatformFloat m_indicator_regeneration_time = new PlatformFloat(3f, 2f, 4f);

	/// <summary>
	/// Expiry times in the order they were added; while the regeneration time stays the same, each
	/// is now plus a fixed offset, so the list stays ascending and the front is the next to expire.
	/// </summary>
	private List<float> m_indicator_expire_times;

	private int m_total_indicator_count;
	
	//===========================================================
	//
	//===========================================================
	void Start ()
	{
		validity_checks();
		
		m_indicator_expire_times = new List<float>();
	}
	
	//===========================================================
	//
	//===========================================================
	[Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
		Debug.Assert(m_indicator_regeneration_time.PlatformValue > 0f, "M_quick_drop_regeneration_time must be positive");
	}
	
	//===========================================================
	// The indicators: one for each coin drop allowed at once; the ones left are those not waiting to regenerate.
	//===========================================================
	public int TotalIndicatorCount
	{
		get { return m_total_indicator_count; }
	}

	public int AvailableIndicatorCount
	{
		// E.g. multiplier 2 gives a total of 12; with 5 expiry times queued, 7 remain available.
		get { return m_total_indicator_count - m_indicator_expire_times.Count; }
	}

	//===========================================================
	//
	//===========================================================
	public void remove_indicator()
	{
		int can_drop_mult = PlayerBonuses.Coins[BonusKeys.DYN_COIN_DROPPER_CAN_DROP_MULT];
		
		// True when no indicator was free before this call and the total still matches the
		// multiplier read here, e.g. 12 queued with a total of 12 and a multiplier of 2.
		if (m_indicator_expire_times.Count == m_total_indicator_count && (m_total_indicator_count / can_drop_mult) == DEFAULT_INDICATOR_LIMIT)
		{
			// This means that before this call there were still max indicator
			// Play sequence once if it has been unlocked
			if (SequencingManager.instance.is_toilet_topper_equipped(ToiletTopper.Type.COMMODE_CRYSTAL))
			{
				SequencingManager.instance.play_single_sequence_if_unlocked(ItemSequenceData.PayloadSpecialSequence.Commode_Crystal);
			}

		}
		
		m_indicator_expire_times.Add(Time.time + m_indicator_regeneration_time.PlatformValue);
	}

	//===========================================================
	//
	//===========================================================
	void Update()
	{
		// Recomputed each frame, so a change in the multiplier bonus shows on the next Update; the
		// total is zero until the first Update runs.
		m_total_indicator_count = DEFAULT_INDICATOR_LIMIT * PlayerBonuses.Coins[BonusKeys.DYN_COIN_DROPPER_CAN_DROP_MULT];
		
		bool need_to_regenerate = false;
		while (m_indicator_expire_times.Count > 0 && Time.time > m_indicator_expire_times[0])
		{
			m_indicator_expire_times.RemoveAt(0);

			// This means that we need to regen
			need_to_regenerate = true;
		}
		
		if (need_to_regenerate)
		{
			TopperManager.instance.regenerate_payloads();
		}
	}
}
