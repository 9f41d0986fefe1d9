/*
 * Persists a feature's locked flag under the name of a GameSaveKeys id, after moving any value
 * kept under a legacy id to the current key. Once loaded, it starts the object's
 * FeaturePrerequisite components, which can then unlock it through IsLocked.
 */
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
			// Assigning the current value does nothing: nothing is saved and no event is raised.
			if (m_is_locked_value == value)
			{
				return;
			}

			m_is_locked_value = value;
			// The flag is saved before listeners run, so the stored value already matches when
			// they react.
			save();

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
		SaveLoad.set_bool(m_save_key_id.ToString(), m_is_locked_value);
	}

	public void load()
	{
		// The lock state kept under the legacy key moves to the current key
		if (m_legacy_save_key_id_to_migrate != GameSaveKeys.Ids.Invalid && SaveLoad.has_key(m_legacy_save_key_id_to_migrate.ToString()))
		{
			SaveLoad.set_bool(m_save_key_id.ToString(), SaveLoad.get_bool(m_legacy_save_key_id_to_migrate.ToString(), m_is_locked_value));
			SaveLoad.delete_key(m_legacy_save_key_id_to_migrate.ToString());
		}

		// The default is the current field, which starts true, so a feature with no saved value
		// stays locked.
		m_is_locked_value = SaveLoad.get_bool(m_save_key_id.ToString(), m_is_locked_value);
		m_loaded = true;

		FeaturePrerequisite.init_prerequisites(gameObject);
	}
}
