/*
 * Base of the NData bindings driven by one bool. UpdateBinding takes the bound property as a
 * Property<bool>, follows its OnChange and hands every value to the subclass's ApplyNewValue.
 * _negate and _if are the inspector's inversions that each subclass applies to the value.
 */
using UnityEngine;

[System.Serializable]
public abstract class NguiBooleanBinding : NguiBinding
{
	[SerializeField] protected bool _negate = false;
	[SerializeField] protected ActivationBindingType _if = ActivationBindingType.True;

	/// <summary>
	/// The bound property seen as a bool; null until a path resolves.
	/// </summary>
	protected new EZData.Property<bool> _valueProperty = null;

	abstract protected void ApplyNewValue(bool newValue);

	//==========================================================================
	public override void UpdateBinding()
	{
		base.UpdateBinding();

		EZData.Property<bool> bound = (base._valueProperty != null) ? base._valueProperty.As<bool>() : null;
		if (bound == _valueProperty)
		{
			return;
		}

		if (_valueProperty != null)
		{
			_valueProperty.OnChange -= on_property_changed;
		}

		_valueProperty = bound;

		if (_valueProperty != null)
		{
			_valueProperty.OnChange += on_property_changed;
			on_property_changed();
		}

		return;
	} // UpdateBinding()

	//==========================================================================
	private void on_property_changed()
	{
		ApplyNewValue(_valueProperty.Get());

		return;
	} // on_property_changed()
} // NguiBooleanBinding
