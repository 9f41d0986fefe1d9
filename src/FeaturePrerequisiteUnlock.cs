/*
 * Prerequisite that is met once another FeatureLock, set in the inspector, becomes unlocked; its
 * unlock check runs when the session manager's post-init event fires.
 */
using UnityEngine;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public class FeaturePrerequisiteUnlock : FeaturePrerequisite
{
	[SerializeField] FeatureLock m_feature_lock;

	private void Awake()
	{
		validity_checks();
	}

	[Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
		Debug.Assert(m_feature_lock != null, "M_COND: m_feature_lock", this);
	}

	private void on_post_init_listener()
	{
		FeaturePrerequisite.unlock_feature_if_all_prerequisites_met(gameObject);
	}

	protected override void init()
	{
		m_feature_lock.on_feature_lock_change_event += on_feature_lock_change_listener;
		CoinDozerSessionManager.on_post_init_event += on_post_init_listener;
	}

	private void on_feature_lock_change_listener(bool is_locked)
	{
		// Only the change to unlocked counts, and listening stops then, so a later relock leaves
		// IsMet true.
		if (!is_locked)
		{
			IsMet = true;
			m_feature_lock.on_feature_lock_change_event -= on_feature_lock_change_listener;
		}
	}
}
