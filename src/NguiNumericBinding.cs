/*
 * Base for bindings between a number and a control. SetNumericValue writes a value to the bound
 * property as a double and caches the converted Property per type. OnChange pushes the property's
 * value back through the abstract ApplyNewValue. A shared _ignoreChanges flag makes each direction
 * ignore the echo of the other, so a control update that sets the property does not re-enter the
 * control.
 */
using System;
using System.Collections.Generic;
using EZData;
using UnityEngine;

[System.Serializable]
public abstract class NguiNumericBinding : NguiBinding
{
    Dictionary<Type, Property> _properties = new Dictionary<Type, Property>();

    // Prevents unwanted property changes (i.e. on double registration, though you should avoid that...)
    bool _ignoreChanges = false;

    abstract protected void ApplyNewValue(double val);

    /// <summary>
    /// The bound property's value as a double; 0 while nothing is bound or it holds no number.
    /// </summary>
    protected double GetNumericValue()
    {
        if (_valueProperty == null)
            return 0;

        Property<double> property = _valueProperty.As<double>();
        return (property != null) ? property.Get() : 0;
    }

    public override void Awake()
    {
        base.Awake();

        // Only for the editor
        if (_valueProperty != null && !Application.isPlaying)
        {
            ApplyNewValue(GetNumericValue());
        }
    }

    override public void UpdateBinding()
    {
        Property previous = _valueProperty;
        base.UpdateBinding();

        // Follow the newly bound property's changes, and show its value now
        if (_valueProperty != previous)
        {
            if (previous != null)
                previous.OnChange -= OnChange;
            _properties.Clear();

            if (_valueProperty != null)
            {
                _valueProperty.OnChange += OnChange;
                OnChange();
            }
        }
    }

    virtual protected void SetNumericValue(double val)
    {
        if (_ignoreChanges)
            return;

        _ignoreChanges = true;

        Property property = null;
        // The As<double> view is made once and then reused from _properties. A null value property
        // or a failed conversion returns without caching, so the next call tries again.
        if (!_properties.TryGetValue(typeof(double), out property))
        {
            if (_valueProperty == null)
            {
                _ignoreChanges = false;
                return;
            }

            property = _valueProperty.As<double>();

            if (property == null)
            {
                _ignoreChanges = false;
                return;
            }
            _properties[typeof(double)] = property;
        }
        if (!Application.isPlaying || (_valueProperty == null))
            ApplyNewValue(val); // Ensure that the display has the right value (requires only in editor mode or when we doesn't have a valid value property)
        else
            (property as Property<double>).Set(val); // Propagates to the data property

        _ignoreChanges = false;
    }

    public void OnChange()
    {
        if (_ignoreChanges)
            return;

        _ignoreChanges = true;

        if (_valueProperty != null)
            ApplyNewValue(_valueProperty.As<double>().Get());

        _ignoreChanges = false;
    }
}
