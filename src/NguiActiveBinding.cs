/*
 * Maps the bound boolean, after the _negate and _if inversions, to visibility of this object's
 * subtree. It acts only while the object is itself active.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("NGUI/NData/Active Binding (GC)")]
public class NguiActiveBinding : NguiBooleanBinding {
	override protected void ApplyNewValue(bool newValue) {
		if (!gameObject.activeSelf) return;

		if (_negate)
			newValue = !newValue;
		if (_if != ActivationBindingType.True)
			newValue = !newValue;

		NguiVisibilityBinding.SetVisible (gameObject, newValue);
	}
}
