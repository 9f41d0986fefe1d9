/*
 * Prerequisite that is met when the player's level reaches a threshold; unlike the others, it runs
 * the unlock check as soon as it is met, and again on post-init.
 */
using UnityEngine;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public class FeaturePrerequisiteXpLevel : FeaturePrerequisite
{
	[SerializeField] int m_xp_level;
	[SerializeField] Progression m_progression;

	/// <summary>
	/// Replaces the serialized threshold; it only affects level changes that arrive after it is
	/// set.
	/// </summary>
	public int XpLevel { set { m_xp_level = value; } }

	private void Awake()
	{
		validity_checks();
	}

	[Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
		Debug.Assert(m_progression != null, "M_COND: m_progression", this);
		Debug.Assert(m_xp_level != 0, "M_COND: m_xp_level", this);
	}

	private void on_post_init_listener()
	{
		FeaturePrerequisite.unlock_feature_if_all_prerequisites_met(gameObject);
	}

	protected override void init()
	{
		Progression.on_level_change_event += on_level_change_listener;
		CoinDozerSessionManager.on_post_init_event += on_post_init_listener;
	}

	private void on_level_change_listener(int old_level, int new_level)
	{
		// The check is inclusive: with m_xp_level 5, reaching level 5 meets it.
		if (new_level >= m_xp_level)
		{
			IsMet = true;
			Progression.on_level_change_event -= on_level_change_listener;
			FeaturePrerequisite.unlock_feature_if_all_prerequisites_met(gameObject);
		}
	}
}
