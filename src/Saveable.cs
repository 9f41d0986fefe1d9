/*
 * A base component for saving and loading per-identifier data: subclasses implement both methods,
 * and IsDataLoaded can only be set.
 */
using UnityEngine;

public abstract class Saveable : MonoBehaviour
{
    private bool m_is_data_loaded;
    
    public bool IsDataLoaded
    {
        set { m_is_data_loaded = value; }
    }

    /// <summary>
    /// The caller chooses the identifier, and the same one is passed to load_instance_data.
    /// </summary>
    public abstract void save_instance_data(int identifier);
    public abstract void load_instance_data(int identifier);
}
