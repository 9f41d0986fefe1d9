/*
 * Writes the bound Vector3 into this transform's local Euler angles.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("NGUI/NData/Local Euler Angles Binding")]
public class NguiLocalEulerAnglesBinding : NguiPollingVector3Binding {
	protected override void SetValue(Vector3 value) {
		transform.localEulerAngles = value;
	}
}
