/*
 * Base of the game's MonoBehaviour singletons: the one component of type T in the scene keeps itself in
 * instance from Awake on.
 */
using UnityEngine;

public abstract class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
	public static T instance = null;

	protected virtual void Awake()
	{
		Singleton<T>.instance = (T)this;

		return;
	} // Awake()
} // Singleton
