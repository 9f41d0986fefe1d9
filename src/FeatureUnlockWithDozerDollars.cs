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

	private Func<int, int> m_dozer_dollar_cost_adjustment_callback;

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

	public void unlock_feature()
	{
		FeatureLock feature = GetComponent<FeatureLock>();
		assert.AssertNotNull(feature);
		feature.IsLocked = false;
	}
}
