using UnityEngine;

[System.Serializable]
[AddComponentMenu("NGUI/NData/Particle Binding (GC)")]
public class NguiParticleBinding : NguiBooleanBinding {
	private ParticleSystem[] m_particle_systems;

	override public void Awake()
	{
		base.Awake();
		m_particle_systems = GetComponentsInChildren<ParticleSystem>(true);
	}

	override protected void ApplyNewValue(bool newValue)
	{
		if (_negate)
			newValue = !newValue;
		if (_if != ActivationBindingType.True)
			newValue = !newValue;
		
		foreach (ParticleSystem ps in m_particle_systems) {
			if (ps != null) {
				if (newValue) {
					ps.Play (true);
				}
				else {
					ps.Stop (true);
					#if UNITY_3_5
					// Clear the particles that are hanging around
					ps.Clear(true);
					#else
					ps.Clear();
					#endif
				}
			}
		}
	}
}
