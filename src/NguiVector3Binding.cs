/*
 * Base for Vector3 bindings. UpdateBinding subscribes OnChange to the bound property and replaces
 * the previous subscription when the property changes. OnChange and SetVector3Value both feed a
 * vector to ApplyNewValue, while _ignoreChanges keeps a nested call from re-entering during an
 * apply.
 */
using EZData;
using UnityEngine;

[System.Serializable]
public abstract class NguiVector3Binding : NguiBinding {
	Property<Vector3>		_vector3Property;
	Vector3					_lastValue = Vector3.zero;
	bool 					_ignoreChanges = false;

	abstract protected void ApplyNewValue(Vector3 val);

	override public void Awake() {
		base.Awake();
	}
	
	override public void UpdateBinding() {
		base.UpdateBinding();
		
		if (_valueProperty == null)
			return;
		
		// Always bind I suppose
		if (_vector3Property != _valueProperty) {
			if (_vector3Property != null)
				_vector3Property.OnChange -= OnChange;
			_vector3Property = _valueProperty.As<Vector3>();
			
			if (_vector3Property != null)
				_vector3Property.OnChange += OnChange;
		}
	}
	
	protected void SetVector3Value(Vector3 val) {
		if (_valueProperty == null)
			return;
		
		if (_ignoreChanges)
			return;
		
		_ignoreChanges = true;
		
		_lastValue = val;
		ApplyNewValue(val); // Ensure that the display has the right value
		
		_ignoreChanges = false;
	}

	/// <summary>
	/// The bound property's vector; while nothing is bound, the vector last applied.
	/// </summary>
	protected Vector3 GetVector3Value() {
		if (_vector3Property != null)
			_lastValue = _vector3Property.Get();

		return _lastValue;
	}

	void OnChange() {
		if (_ignoreChanges)
			return;

		_ignoreChanges = true;

		if (_valueProperty != null)
			ApplyNewValue(GetVector3Value());

		_ignoreChanges = false;
	}
}
