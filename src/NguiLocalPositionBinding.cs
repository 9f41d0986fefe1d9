/*
 * Writes the bound Vector3 into this transform's local position.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("NGUI/NData/Local Position Binding")]
public class NguiLocalPositionBinding : NguiPollingVector3Binding {
	protected override void SetValue(Vector3 value) {
		transform.localPosition = value;
	}
}
