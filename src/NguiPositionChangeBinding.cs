/*
 * Passes the bound boolean, after the _negate and _if inversions, to
 * NguiPositionBindingUtils.BindPosition. The reference transform is null for Global and this
 * transform for Local.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("NGUI/NData/Position Change Binding (GC)")]
public class NguiPositionChangeBinding : NguiBooleanBinding {

	[SerializeField]
	PositionType m_position_type;

	enum PositionType {
		Global,
		Local
	}

	override public void Awake() {
		base.Awake();
	}

	override protected void ApplyNewValue(bool newValue) {
		if (_negate)
			newValue = !newValue;
		if (_if != ActivationBindingType.True)
			newValue = !newValue;
		Transform reference_transform;
		switch(m_position_type) {
		case PositionType.Global:
			reference_transform = null;
			break;
		case PositionType.Local:
			reference_transform = transform;
			break;
		// Reached only when the serialized value lies outside the enum. It logs an error and then
		// behaves as Global.
		default:
			reference_transform = null;
			Debug.LogError("No PositionType specified!");
			break;
		}
		NguiPositionBindingUtils.BindPosition(gameObject, newValue, reference_transform);
	}
}
