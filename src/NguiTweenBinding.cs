/*
 * Collects every UITweener on this GameObject in Awake and points each one's onFinished at
 * on_tweener_finished. ApplyNewValue derives the bound boolean after _negate and _if; a true value plays
 * the tweens from their start, and each plays back once it has played out.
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
		if (newValue && m_ui_tweener != null) {
			foreach (UITweener ut in m_ui_tweener) {
				ut.Play(true);
				ut.Reset();
			}
		}
	}

	// Played out, a tween plays back to its start.
	void on_tweener_finished(UITweener tweener) {
		tweener.Play(false);
	}
}
