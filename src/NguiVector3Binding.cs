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
	Property<Texture2D>		_t2property;
	bool 					_ignoreChanges = false;

	override public void Awake() {
		base.Awake();
	}
	
	override public void UpdateBinding() {
		base.UpdateBinding();
		
		if (_valueProperty == null)
			return;
		
		// Always bind I suppose
		if (_t2property != _valueProperty) {
			if (_t2property != null)
				_t2property.OnChange -= OnChange;
			_t2property = _valueProperty as Property<Texture2D>;
			
			_t2property.OnChange += OnChange;
		}
	}
	
	protected void SetVector3Value(Vector3 val) {
		if (_valueProperty == null)
			return;
		
		if (_ignoreChanges)
			return;
		
		_ignoreChanges = true;
		
		ApplyNewValue(val); // Ensure that the display has the right value
		
		_ignoreChanges = false;
	}

	void OnChange() {
		if (_ignoreChanges)
			return;

		_ignoreChanges = true;

		if (_valueProperty != null)
			ApplyNewValue((_valueProperty as Property<Vector3>).Get());

		_ignoreChanges = false;
	}
}
