/*
 * Lets a feature's FeatureLock be opened by paying Dozer Dollars, and holds the price, the texts
 * and icons for a locked prompt, and optional prizes. Cost passes the serialized price through an
 * optional adjustment callback. unlock_feature clears the lock directly, while
 * unlock_after_pick_puzzle_session waits for GameState's puzzle unlocked event first.
 */
using System;
using UnityEngine;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

/// <summary>
/// Component that allows a feature to be unlocked with Dozer Dollars.
/// </summary>
[RequireComponent(typeof(FeatureLock))]
public class FeatureUnlockWithDozerDollars : MonoBehaviour
{
	[SerializeField] private int m_dozer_dollar_cost;
	[SerializeField] private string m_unlock_message;
	[SerializeField] private Texture m_game_icon;
	[SerializeField] private Texture m_game_icon_round;
	[SerializeField] private string m_is_locked_header_text;
	[SerializeField] private string m_is_locked_main_text;

	[SerializeField] private int m_dozer_dollar_prize;
	[SerializeField] private int m_coin_prize;

	/// <summary>
	/// When this is set, Cost returns its result: with a price of 100 and a callback that halves
	/// it, Cost is 50.
	/// </summary>
	private Func<int, int> m_dozer_dollar_cost_adjustment_callback;

	// Dozer dollar cost, after the cost adjustment when one is set
	public int Cost
	{
		get
		{
			if (m_dozer_dollar_cost_adjustment_callback != null)
			{
				return m_dozer_dollar_cost_adjustment_callback(m_dozer_dollar_cost);
			}

			return m_dozer_dollar_cost;
		}
	}

	private void Awake()
	{
		validity_checks();
	}

	[Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
		Debug.Assert(m_dozer_dollar_cost > 0, "M_COND: m_dozer_dollar_cost is 0", this);
		Debug.Assert(!string.IsNullOrEmpty(m_is_locked_header_text), "M_COND: m_is_locked_header_text is empty", gameObject);
		Debug.Assert(!string.IsNullOrEmpty(m_is_locked_main_text), "M_COND: m_is_locked_main_text is empty", gameObject);
		Debug.Assert(m_game_icon != null, "M_COND: m_game_icon is null", gameObject);
		Debug.Assert(m_game_icon_round != null, "M_COND: m_game_icon_round is null", gameObject);
	}

	public void set_dozer_dollar_cost_adjustment_callback(Func<int, int> callback)
	{
		m_dozer_dollar_cost_adjustment_callback = callback;
	}

	/// <summary>
	/// Clearing IsLocked saves the flag and raises the lock's change event.
	/// </summary>
	public void unlock_feature()
	{
		FeatureLock feature = GetComponent<FeatureLock>();
		Debug.Assert(feature != null, "M_COND: feature is null", this);
		feature.IsLocked = false;
	}

	public bool is_unlockable()
	{
		// An adjustment that returns 0 or less makes the feature not unlockable.
		return GetComponent<FeatureLock>() != null && Cost > 0;
	}

	public bool locked()
	{
		// RequireComponent keeps a FeatureLock on this object for the lookup to find.
		return GetComponent<FeatureLock>().IsLocked;
	}

	public bool should_give_dozer_dollar_prize()
	{
		// A prize counts only when it is positive; zero or a negative value means no prize.
		return m_dozer_dollar_prize > 0;
	}

	public bool should_give_coin_prize()
	{
		return m_coin_prize > 0;
	}

	// The key of the unlock, also the message shown for it
	public bool query_key(out string key)
	{
		key = m_unlock_message;
		return !string.IsNullOrEmpty(key);
	}

	// Unlocks the feature once the player has left the puzzle menu
	public void unlock_after_pick_puzzle_session()
	{
		GameState.instance.on_puzzle_unlocked_event += on_puzzle_unlocked_listener;
	}

	private void on_puzzle_unlocked_listener()
	{
		// It unsubscribes before unlocking, so only the first event unlocks the feature.
		GameState.instance.on_puzzle_unlocked_event -= on_puzzle_unlocked_listener;
		unlock_feature();
	}
}
