/*
 * Sets physic material properties for the current distribution. Each setter pairs one
 * PhysicMaterial with a list of settings. Each setting names the distributions it affects and the
 * values it writes. init runs every setter with PlatformFloat.s_current_distribution, and each
 * setting whose flags share a bit with that distribution overwrites the material's friction,
 * bounce and combine modes.
 */
using System;
using System.Diagnostics;

using UnityEngine;

public class PhysicMaterialSettingsInitializer : MonoBehaviour
{
	[Serializable]
	private class ConfigDistributionPhysicMaterialSetting
	{
		[SerializeField] private Config.DistributionType[] m_affected_distributions;
		[SerializeField] private PhysicMaterialData m_data;

		public void apply_if_affected(Config.DistributionType distribution, PhysicMaterial physic_material)
		{
			foreach (Config.DistributionType affected_distribution in m_affected_distributions)
			{
				// Matching is a bitwise overlap, so a flag that covers several distributions
				// matches any of them. After the first match the data is applied once and the loop
				// stops.
				if ((affected_distribution & distribution) != 0)
				{
					m_data.apply(physic_material);
					break;
				}
			}

			return;
		} // apply_if_affected()
	} // ConfigDistributionPhysicMaterialSetting

	[Serializable]
	private class PhysicMaterialData
	{
		[SerializeField] private float m_dynamic_friction;
		[SerializeField] private float m_static_friction;
		[SerializeField] private float m_bounciness;
		[SerializeField] private PhysicMaterialCombine m_friction_combine;
		[SerializeField] private PhysicMaterialCombine m_bounce_combine;

		[SerializeField] private float m_dynamic_friction_2;
		[SerializeField] private float m_static_friction_2;

		/// <summary>
		/// Only the first friction pair, the bounciness and the two combine modes are written.
		/// </summary>
		public void apply(PhysicMaterial physic_material)
		{
			physic_material.dynamicFriction = m_dynamic_friction;
			physic_material.staticFriction = m_static_friction;
			physic_material.bounciness = m_bounciness;
			physic_material.frictionCombine = m_friction_combine;
			physic_material.bounceCombine = m_bounce_combine;

			return;
		} // apply()
	} // PhysicMaterialData

	[Serializable]
	private class PhysicMaterialSetter
	{
		[SerializeField] private PhysicMaterial m_physic_material;
		[SerializeField] private ConfigDistributionPhysicMaterialSetting[] m_settings_for_distributions;

		[Conditional("UNITY_EDITOR")]
		public void validity_checks()
		{
			if (m_physic_material == null) { UnityEngine.Debug.LogError("Error: No physic material assigned in inspector"); }
			return;
		} // validity_checks()

		public void apply_setting(Config.DistributionType distribution)
		{
			// Settings apply in array order. When several match, the last one's values win,
			// because each writes every field.
			foreach (ConfigDistributionPhysicMaterialSetting setting in m_settings_for_distributions)
			{
				setting.apply_if_affected(distribution, m_physic_material);
			}

			return;
		} // apply_setting()
	} // PhysicMaterialSetter

	[SerializeField] private PhysicMaterialSetter[] m_physic_material_settings;

	public void init()
	{
		foreach (PhysicMaterialSetter setter in m_physic_material_settings)
		{
			setter.validity_checks();
			// The editor-only check runs first, then the settings for the distribution stored in
			// PlatformFloat.
			setter.apply_setting(PlatformFloat.s_current_distribution);
		}

		return;
	} // init()
} // PhysicMaterialSettingsInitializer
