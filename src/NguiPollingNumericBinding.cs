/*
 * Unbounded numeric binding for controls exposed through GetValue and SetValue. Awake orders the
 * initial sync by InitialValue: with TakeFromModel the binding is resolved before the control
 * value is re-applied, and otherwise the control value goes first. Update waits for Start,
 * re-applies the control value in edit mode, and rebinds each frame in ModelToViewOnly mode.
 */
using EZData;
using UnityEngine;

[System.Serializable]
public abstract class NguiPollingNumericBinding : NguiNumericBinding {
	public NguiBindingDirection 		Direction = NguiBindingDirection.TwoWay;
	public NguiBindingInitialValue 		InitialValue = NguiBindingInitialValue.TakeFromView;
	
	double	_prevValue = 0;
	bool 	_inited = false;
	
	abstract protected double GetValue();
	abstract protected void SetValue(double val);

	public override void Awake() {
		base.Awake();

		// Immediately sync values at awake time
		if (InitialValue == NguiBindingInitialValue.TakeFromModel) {
			UpdateBinding();
			SetValue(GetValue());
		} else {
			SetValue(GetValue());
			UpdateBinding();
		}
	}

	public override void Start()
	{
		base.Start();
		_inited = true;
	}
	
	void Update() {
		if (_valueProperty == null || !_inited)
			return;
		if (!Application.isPlaying) { // Edit mode
			_prevValue = GetNumericValue();
			ApplyNewValue(GetValue());
			return;
		}
		
		// Bind from property to GameObject
		if (Direction == NguiBindingDirection.ModelToViewOnly) {
			
			UpdateBinding(); // Will call OnChange if value changed
			return;
		}
	}

	protected sealed override void ApplyNewValue(double val)
	{
		SetValue(val);
	}
}
