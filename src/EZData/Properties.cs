/*
 * Defines observable values. Property raises OnChange, and Property<T> stores a value and raises
 * that event from SetValue (also reached as Value, Set). The typed subclasses fix T for common
 * value kinds. ReadonlyProperty<T> rejects the public setter while letting code in the same
 * assembly set the value through InternalSetValue. Property.As<T> gives a property of another
 * value type as a converting ConvertedProperty<T>, e.g. an int property to a double binding.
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
    public abstract class Property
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

        /// <summary>
        /// Untyped access to the stored value, used by the converting views of As.
        /// </summary>
        public abstract object GetBoxedValue();

        public abstract void SetBoxedValue(object value);

        /// <summary>
        /// Returns this property as a Property of TOut. A property that already holds TOut is
        /// returned itself; any other gets a view that converts on each read and write and shares
        /// this property's OnChange. Null when the two types cannot convert.
        /// </summary>
        public Property<TOut> As<TOut>()
        {
            Property<TOut> same = this as Property<TOut>;
            if (same != null)
            {
                return same;
            }

            if (_views == null)
            {
                _views = new System.Collections.Generic.Dictionary<System.Type, Property>();
            }

            Property view;
            if (!_views.TryGetValue(typeof(TOut), out view))
            {
                if (!ConvertedProperty<TOut>.can_convert(GetBoxedValue(), typeof(TOut)))
                {
                    return null;
                }

                view = new ConvertedProperty<TOut>(this);
                _views[typeof(TOut)] = view;
            }

            return view as Property<TOut>;
        }

        System.Collections.Generic.Dictionary<System.Type, Property> _views;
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
        /// The name is kept for debugging (ToString gives it); bindings find the property through
        /// its field.
        /// </summary>
        public Property(string name, T value)
        {
            _name = name;
            _value = value;
        }

        readonly string _name;

        public override string ToString()
        {
            return (_name != null) ? _name : base.ToString();
        }

        public T Value
        {
            get { return Get(); }
            set { SetValue(value); }
        }

        public T GetValue()
        {
            return Get();
        }

        public virtual T Get()
        {
            return _value;
        }

        public void Set(T value)
        {
            SetValue(value);
        }

        public override object GetBoxedValue()
        {
            return Get();
        }

        public override void SetBoxedValue(object value)
        {
            SetValue((value is T) ? (T)value : (T)System.Convert.ChangeType(value, typeof(T)));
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

    /// <summary>
    ///  A Property&lt;T&gt; view of a property of another type, made by Property.As. Reads and
    ///  writes convert through System.Convert, and the source's OnChange is passed on.
    /// </summary>
    public class ConvertedProperty<T> : Property<T>
    {
        readonly Property _source;

        public ConvertedProperty(Property source)
        {
            _source = source;
            _source.OnChange += OnValueChanged;
        }

        public override T Get()
        {
            object value = _source.GetBoxedValue();
            if (value is T)
            {
                return (T)value;
            }
            if (value is System.IConvertible)
            {
                return (T)System.Convert.ChangeType(value, typeof(T));
            }
            return default(T);
        }

        public override void SetValue(T value)
        {
            _source.SetBoxedValue(value);
        }

        /// <summary>
        /// True when a value of the source's current type converts to target_type, e.g. an int
        /// to a double; false for a Texture2D to a double.
        /// </summary>
        public static bool can_convert(object sample, System.Type target_type)
        {
            if (sample == null)
            {
                return !target_type.IsValueType;
            }
            if (target_type.IsInstanceOfType(sample))
            {
                return true;
            }
            return (sample is System.IConvertible) && typeof(System.IConvertible).IsAssignableFrom(target_type);
        }
    }
}
