using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class NguiBinding : MonoBehaviour, EZData.IBinding
{
    public string Path = "";

    private Dictionary<int, NguiDataContext> _contexts = null;

    public virtual void Awake()
    {
    }

    public void OnContextChange()
    {
    }

    public virtual void UpdateBinding()
    {
    }

    public virtual void Start()
    {
    }
}
