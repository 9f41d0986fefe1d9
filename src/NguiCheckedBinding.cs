/*
 * Syncs a UICheckbox with a bound bool property. In ModelToViewOnly mode, Update copies the
 * property to the checkbox whenever it differs from the last seen state. Otherwise it pushes
 * checkbox changes to the property through ApplyNewValue, which applies _negate and _if before
 * setting it. _prevState records the last synced value, so each change is handled once.
 */
using EZData;
using UnityEngine;

[System.Serializable]
[AddComponentMenu("NGUI/NData/Checked Binding")]
public class NguiCheckedBinding : NguiBooleanBinding {
	
	public NguiBindingDirection 		Direction = NguiBindingDirection.TwoWay;
	public NguiBindingInitialValue 		InitialValue = NguiBindingInitialValue.TakeFromView;

	UICheckbox _checkBox = null;
	bool _prevState = false;
	
	// Prevents unwanted property changes
	bool _ignoreChanges = false;
	
	override public void Awake()
	{
		base.Awake();
		_checkBox = GetComponent<UICheckbox>();
	}
	
	void Update() {
		if (_valueProperty == null) return;
		
		// Outside play mode, the checkbox state is written to the property every frame.
		if (!Application.isPlaying) {
			_prevState = _checkBox.isChecked;
			ApplyNewValue(_checkBox.isChecked);
			return;
		}
		
		// Bind from property to GameObject
		if (Direction == NguiBindingDirection.ModelToViewOnly) {
			
			// Only the first time
			if (InitialValue == NguiBindingInitialValue.TakeFromModel)
			{
				UpdateBinding();
				_checkBox.isChecked = _valueProperty.Get();
			}
			
			var newSelf = _valueProperty.Get();
			if (newSelf != _prevState) {
				_checkBox.isChecked = _valueProperty.Get();
				
				_prevState = _valueProperty.Get();
			}
			
			return;
		}
		
		// Bind from GameObject to property
		if (!_ignoreChanges)
		{
			bool newValue = _checkBox.isChecked;
			if (_prevState != newValue) {
				ApplyNewValue(newValue);
				_prevState = newValue;
			}
		}
	}
	
	override protected void ApplyNewValue(bool newValue) {
		if (_negate)
			newValue = !newValue;
		if (_if != ActivationBindingType.True)
			newValue = !newValue;
		
		_ignoreChanges = true;
		_valueProperty.Set(newValue);
		_ignoreChanges = false;
	}
}
