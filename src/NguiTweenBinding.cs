/*
 * Collects every UITweener on this GameObject in Awake and points each one's onFinished at
 * on_tweener_finished. ApplyNewValue derives the bound boolean after _negate and _if.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("NGUI/NData/Tween Binding (GC)")]
[RequireComponent (typeof (UITweener))]
public class NguiTweenBinding : NguiBooleanBinding {
	UITweener[] m_ui_tweener;
	
	override public void Awake() {
		base.Awake();
		m_ui_tweener = GetComponents<UITweener>();
		foreach (UITweener ut in m_ui_tweener) {
			ut.onFinished = on_tweener_finished;
		}
	}

	override protected void ApplyNewValue(bool newValue) {
		if (_negate)
			newValue = !newValue;
		if (_if != ActivationBindingType.True)
			newValue = !newValue;
	}

	void on_tweener_finished(UITweener tweener) {
	}
}
