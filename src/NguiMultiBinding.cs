/*
 * Base of the NData bindings that watch several paths at once; ReferencedPaths lists them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class NguiMultiBinding : MonoBehaviour, EZData.IBinding
{
    public List<string> Paths = new List<string>();

    private Dictionary<int, NguiDataContext> _contexts = null;

    public virtual void Awake()
    {
    }

    public void OnContextChange()
    {
        UpdateBinding();
    }

    public IList<string> ReferencedPaths
    {
        get { return Paths; }
    }

    public virtual void UpdateBinding()
    {
    }

    public virtual void Start()
    {
    }
}
