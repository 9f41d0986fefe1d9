/*
 * An abstract component with one abstract method, call; a concrete subclass attached to a
 * GameObject supplies the action, and any code holding a GenericCallback can trigger it without
 * knowing which subclass it is.
 */
using UnityEngine;

/// <summary>
/// Create a script that inherits from this class. place the script on
/// a game object and assign a method from another prefab/script in
/// the inspector on the button you want to target for the call back.
/// 
/// This approach of creating wrapper classes around methods increases memory usage.
/// 
/// Better approach is to identify the systems required, and initialize them, and worker
/// objects thus elevating QA test problem noticing chances.
/// </summary>
public abstract class GenericCallback : MonoBehaviour
{
    public abstract void call();
}
