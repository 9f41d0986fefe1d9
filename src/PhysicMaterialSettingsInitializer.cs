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
			return;
		} // apply_setting()
	} // PhysicMaterialSetter

	[SerializeField] private PhysicMaterialSetter[] m_physic_material_settings;

	public void init()
	{
		return;
	} // init()
} // PhysicMaterialSettingsInitializer
