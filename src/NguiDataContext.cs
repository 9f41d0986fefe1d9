/*
 * Holds the Context that a GameObject's bindings resolve against. Subclasses assign it, and
 * GetContext hands it to the bindings.
 */
using EZData;
using UnityEngine;

[System.Serializable]
public class NguiDataContext : MonoBehaviour {
    protected Context _context = null;

    /// <summary>
    /// The context the bindings below this object resolve their paths against.
    /// </summary>
    public Context GetContext()
    {
        return _context;
    }
}
