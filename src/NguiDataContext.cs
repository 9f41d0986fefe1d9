/*
 * Holds the Context that a GameObject's bindings resolve against. Subclasses assign it.
 */
using EZData;
using UnityEngine;

[System.Serializable]
public class NguiDataContext : MonoBehaviour {
    protected Context _context = null;
}
