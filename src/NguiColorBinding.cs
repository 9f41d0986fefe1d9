/*
 * Drives a UIWidget's color from a bound string property parsed by NGUITools.ParseColor, and
 * writes widget color changes back as a hex string. _ignoreChanges stops the two directions from
 * triggering each other.
 */
using EZData;
using UnityEngine;

[System.Serializable]
[AddComponentMenu("NGUI/NData/Color Binding")]
public class NguiColorBinding : NguiBinding {
	public NguiBindingDirection 		Direction = NguiBindingDirection.TwoWay;
	public NguiBindingInitialValue 		InitialValue = NguiBindingInitialValue.TakeFromView;

	private bool _ignoreChanges;
	private Property<string> _hexProperty;
	private UIWidget _widget;

	public override void Awake() {
		base.Awake();
		_widget = GetComponent<UIWidget>();
	}

	public override void UpdateBinding() {
		base.UpdateBinding();

		if (_valueProperty == null) return;
		_hexProperty = _valueProperty.As<string>();

		if (!Application.isPlaying) {
			return;
		}

		// Bind from property to GameObject
		if (Direction == NguiBindingDirection.ModelToViewOnly) {
			// Only the first time
			if (InitialValue == NguiBindingInitialValue.TakeFromModel) {
				OnChange();
			}

			return;
		}
	}

	public void OnUIColorChange(Color color) {
		if (_ignoreChanges) return;

		_ignoreChanges = true;
		// Pure white is written as the literal "#ffffffff". Any other color is written as "#"
		// followed by NGUITools.EncodeColor of the widget's current color.
		_hexProperty.Set(color == Color.white ? "#ffffffff" : "#" + NGUITools.EncodeColor(_widget.color));
		_ignoreChanges = false;
	}

	public void OnChange() {
		if (_ignoreChanges) return;

		_ignoreChanges = true;
		_widget.color = NGUITools.ParseColor(_hexProperty.Get());
		_ignoreChanges = false;
	}
}
