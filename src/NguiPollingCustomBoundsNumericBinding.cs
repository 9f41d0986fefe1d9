/*
 * Bounded numeric binding for controls that are read and written through the abstract GetValue and
 * SetValue. Awake syncs once. With TakeFromModel it rebinds before re-applying the control
 * value, and otherwise it does so after. Once Start has run, Update re-applies the control's own
 * value through the bounds in edit mode and rebinds each frame in ModelToViewOnly mode.
 */
using EZData;
using UnityEngine;

// This class is the same as NguiCustomBoundsNumericBinding, but it can poll for updates from the data.
[System.Serializable]
public abstract class NguiPollingCustomBoundsNumericBinding : NguiCustomBoundsNumericBinding {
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

    public override void Start() {
        base.Start();
        // Update does nothing until this is set, so the Awake sync always finishes first.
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

    protected sealed override void ApplyNewCustomBoundsValue(double val) {
        SetValue(val);
    }
}
