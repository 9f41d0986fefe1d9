using UnityEngine;
using System.Diagnostics;

public class GameplayItem : ItemCollectable 
{
    //When an item is destroyed, this instance is caught in gameplay and the on_destroy method is called by the business logic.
    [SerializeField] public string m_id;

    void Awake()
    {
    }

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    protected virtual void validity_checks() 
    {
    }
}
