/*
 * Base of the single-path NData bindings. Path names a member chain, e.g. "Progression.CurrentXP",
 * that is resolved against the Context of the nearest NguiDataContext up the hierarchy. Each step
 * tries the member itself, then "<name>Property" and "_private<name>Property", on instances and on
 * statics. UpdateBinding stores the resolved property in _valueProperty.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class NguiBinding : MonoBehaviour, EZData.IBinding
{
    public string Path = "";

    private Dictionary<int, NguiDataContext> _contexts = null;

    /// <summary>
    /// The property Path resolved to at the last UpdateBinding, or null.
    /// </summary>
    protected EZData.Property _valueProperty = null;

    public virtual void Awake()
    {
    }

    public void OnContextChange()
    {
        _contexts = null;
        UpdateBinding();
    }

    public virtual void UpdateBinding()
    {
        _valueProperty = ResolvePath(Path) as EZData.Property;
    }

    public virtual void Start()
    {
        UpdateBinding();
    }

    public IList<string> ReferencedPaths
    {
        get { return new List<string> { Path }; }
    }

    /// <summary>
    /// Resolves path to a property of T (converting through As when the stored type differs).
    /// </summary>
    protected bool FindValidProperty<T>(string path, out EZData.Property<T> property)
    {
        EZData.Property found = ResolvePath(path) as EZData.Property;
        property = (found != null) ? found.As<T>() : null;

        return property != null;
    }

    /// <summary>
    /// Sets target to what Path resolves to when that is a T, and says whether it did.
    /// </summary>
    protected bool UpdateFromOwner<T>(ref T target) where T : class
    {
        T found = ResolvePath(Path) as T;
        if (found == null)
        {
            return false;
        }

        target = found;

        return true;
    }

    /// <summary>
    /// Takes the command of the nearest T binding above this one (e.g. a list's item command),
    /// for a binding whose own Path gives none.
    /// </summary>
    protected bool UpdateDefaultCommandFromOwner<T>(ref Delegate command) where T : NguiDelegateBinding
    {
        for (Transform t = transform; t != null; t = t.parent)
        {
            T owner = t.GetComponent<T>();
            if (owner != null && (object)owner != this)
            {
                Delegate owner_command = owner.get_command();
                if (owner_command != null)
                {
                    command = owner_command;
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Walks path from the context of the nearest NguiDataContext; null when a step is missing.
    /// </summary>
    protected object ResolvePath(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return null;
        }

        NguiDataContext data_context = FindDataContext();
        object node = (data_context != null) ? data_context.GetContext() : null;
        Type node_type = (node != null) ? node.GetType() : null;

        foreach (string step in path.Split('.'))
        {
            if (node_type == null)
            {
                return null;
            }

            node = GetMember(node, node_type, step);
            node_type = (node != null) ? node.GetType() : null;
        }

        return node;
    }

    private NguiDataContext FindDataContext()
    {
        if (_contexts == null)
        {
            _contexts = new Dictionary<int, NguiDataContext>();
        }

        // Cached under depth 0, the nearest context; OnContextChange drops the cache.
        NguiDataContext found;
        if (_contexts.TryGetValue(0, out found) && found != null)
        {
            return found;
        }

        for (Transform t = transform; t != null; t = t.parent)
        {
            found = t.GetComponent<NguiDataContext>();
            if (found != null)
            {
                _contexts[0] = found;
                return found;
            }
        }

        return null;
    }

    private static object GetMember(object node, Type node_type, string name)
    {
        const BindingFlags FLAGS = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance |
                                   BindingFlags.Static | BindingFlags.DeclaredOnly;

        string[] candidates = { name + "Property", "_private" + name + "Property", name };
        foreach (string candidate in candidates)
        {
            for (Type type = node_type; type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(candidate, FLAGS);
                if (field != null)
                {
                    return field.GetValue(field.IsStatic ? null : node);
                }

                PropertyInfo property = type.GetProperty(candidate, FLAGS);
                if (property != null && property.CanRead && property.GetIndexParameters().Length == 0)
                {
                    return property.GetValue(property.GetGetMethod(true).IsStatic ? null : node, null);
                }

                MethodInfo method = null;
                foreach (MethodInfo declared in type.GetMethods(FLAGS))
                {
                    if (declared.Name == candidate && !declared.ContainsGenericParameters)
                    {
                        method = declared;
                        break;
                    }
                }
                if (method != null)
                {
                    List<Type> signature = new List<Type>();
                    foreach (ParameterInfo parameter in method.GetParameters())
                    {
                        signature.Add(parameter.ParameterType);
                    }
                    signature.Add(method.ReturnType);
                    Type delegate_type = System.Linq.Expressions.Expression.GetDelegateType(signature.ToArray());

                    return method.IsStatic ? Delegate.CreateDelegate(delegate_type, method)
                                           : Delegate.CreateDelegate(delegate_type, node, method);
                }
            }
        }

        return null;
    }
}
