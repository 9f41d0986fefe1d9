/*
 * Vector3 counterpart of the polling numeric bindings. Awake syncs once in the order InitialValue
 * selects. Update waits for Start, re-applies the current vector in edit mode, and rebinds each
 * frame in ModelToViewOnly mode. Every applied vector reaches the subclass's SetValue.
 */
using UnityEngine;

[System.Serializable]
public abstract class NguiPollingVector3Binding : NguiVector3Binding {
	public NguiBindingDirection 		Direction = NguiBindingDirection.TwoWay;
	public NguiBindingInitialValue 		InitialValue = NguiBindingInitialValue.TakeFromView;
	bool 								_inited = false;

	abstract protected void SetValue(Vector3 value);

	public override void Awake() {
		base.Awake();
		
		// Immediately sync values at awake time
		if (InitialValue == NguiBindingInitialValue.TakeFromModel) {
			UpdateBinding();
			SetValue(GetVector3Value());
		} else {
			SetValue(GetVector3Value());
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
			ApplyNewValue(GetVector3Value());
			return;
		}
		
		// Bind from property to GameObject
		if (Direction == NguiBindingDirection.ModelToViewOnly) {
			UpdateBinding(); // Will call OnChange if value changed
			return;
		}
	}

	protected sealed override void ApplyNewValue(Vector3 val)
	{
		SetValue(val);
	}
}
