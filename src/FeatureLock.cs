using System;
using System.Diagnostics;
using UnityEngine;

public class FeatureLock : MonoBehaviour
{
	[SerializeField] private GameSaveKeys.Ids m_save_key_id;
	[SerializeField] private GameSaveKeys.Ids m_legacy_save_key_id_to_migrate;

	private SmartValue<bool> m_is_locked;
	private bool m_loaded;

	public event Action<bool> on_feature_lock_change_event;

	private bool m_is_locked_value = true;

	public bool IsLocked
	{
		get
		{
			return m_is_locked_value;
		}
		set
		{
			if (m_is_locked_value == value)
			{
				return;
			}

			m_is_locked_value = value;

			if (on_feature_lock_change_event != null)
			{
				on_feature_lock_change_event(value);
			}
		}
	}

	private void Awake()
	{
		validity_checks();
	}

	[Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
	}

	public void save()
	{
	}

	public void load()
	{
	}
}
