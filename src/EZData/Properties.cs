/*
 * Defines observable values. Property raises OnChange, and Property<T> stores a value and raises
 * that event from SetValue. The typed subclasses fix T for common value kinds. ReadonlyProperty<T>
 * rejects the public setter while letting code in the same assembly set the value through
 * InternalSetValue.
 */
using EZData;

/// <summary>
///  Constains ready-to-use properties, note that you can always create your own properties
/// </summary>
namespace EZData
{
    /// <summary>
    ///  Base class for all Property<T> instances
    /// </summary>
    public class Property
    {
        public event NotifyPropertyChanged OnChange;

        /// <summary>
        /// Listeners receive no argument and must read the new value from the property themselves.
        /// </summary>
        protected void OnValueChanged()
        {
            if (OnChange != null)
                OnChange();
        }
    }
    
    /// <summary>
    ///  Generic implementation of a property which only supports C# 2.0
    /// </summary>
    public class Property<T> : Property
    {
        T _value;
        readonly bool _isValue;
        /// <summary>
        /// Re-entrancy guard that is true while SetValue is notifying listeners.
        /// </summary>
        bool _changing;

        public Property() {}

        public Property(T value)
        {
            _value = value;
        }

        /// <summary>
        /// A SetValue call made from inside an OnChange handler of this same instance is ignored,
        /// so a listener that writes back cannot loop. The value stays what the outer call set.
        /// </summary>
        public virtual void SetValue(T value)
        {
            if (_changing)
                return;
				
            _changing = true;

            _value = value;
            OnValueChanged();

            _changing = false;
        }
    }
    
    /// <summary>
    ///  Property<T> implementation for float values
    /// </summary>
    public class FloatProperty : Property<float>
    {
    }
    
    /// <summary>
    ///  Property<T> implementation for int values
    /// </summary>
    public class IntProperty: Property<int>
    {
    }

    /// <summary>
    ///  Property<T> implementation for double values
    /// </summary>
    public class DoubleProperty : Property<double> { }

    /// <summary>
    ///  Property<T> implementation for string values
    /// </summary>
    public class StringProperty : Property<string> { }

    /// <summary>
    ///  Property<T> implementation for bool values
    /// </summary>
    public class BoolProperty : Property<bool> { }

    /// <summary>
    ///  Property<T> implementation for GameObject values
    /// </summary>
    public class GameObjectProperty : Property<UnityEngine.GameObject> { }

    /// <summary>
    ///  Property<T> implementation with no valid Setter (read-only)
    /// </summary>
    public class ReadonlyProperty<T> : Property<T>
    {
        /// <summary>
        /// Logs an error and leaves the stored value unchanged.
        /// </summary>
        override public void SetValue(T value) { UnityEngine.Debug.LogError("Cannot set value of Readonly Property!"); }

        /// <summary>
        /// Calls the base setter directly, so the override is bypassed and change notification
        /// still fires.
        /// </summary>
        internal void InternalSetValue(T value) { base.SetValue(value); }
    }
}
