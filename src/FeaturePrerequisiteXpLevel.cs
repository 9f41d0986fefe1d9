using UnityEngine;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public class FeaturePrerequisiteXpLevel : FeaturePrerequisite
{
	[SerializeField] int m_xp_level;
	[SerializeField] Progression m_progression;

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
		m_progression.add_on_level_change_event(on_level_change_listener);
		TsGameObject.add_on_post_init_event(on_post_init_listener);
	}

	private void on_level_change_listener(int new_level, int old_level)
	{
		if (new_level >= m_xp_level)
		{
			IsMet = true;
			m_progression.remove_on_level_change_event(on_level_change_listener);
		}
	}
}
