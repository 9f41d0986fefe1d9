/*
 * Writes the bound Vector3 into this transform's local scale.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("NGUI/NData/Local Scale Binding")]
public class NguiLocalScaleBinding : NguiPollingVector3Binding {
	protected override void SetValue(Vector3 value) {
		transform.localScale = value;
	}
}
