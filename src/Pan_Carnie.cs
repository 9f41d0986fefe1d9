/*
 * A trigger volume that passes every collider entering it to its subscribers. OriginalMachine
 * routes these to its gutter handler, which removes the item from the saved board and destroys it.
 * If nothing is subscribed, entering only logs an error.
 */
using UnityEngine;

public class Pan_Carnie : MonoBehaviour
{
	private System.Action<Collider> on_collider_listener;
	public event System.Action<Collider> on_collider_event
	{
		add
		{
			// Subscribing locks on the instance, so concurrent adds and removes to the delegate
			// don't interleave.
			lock (this)
			{
				this.on_collider_listener += value;
			}
		}
		remove
		{
			lock (this)
			{
				this.on_collider_listener -= value;
			}
		}
	}

	private void OnTriggerEnter(Collider collider)
	{
		if (this.on_collider_listener != null)
		{
			this.on_collider_listener(collider);
		} // if
		else
		{
			Debug.LogError("Trigger was entered but no one is listening to the event!");
		} // else

		return;
	} // OntriggerEnter()
} // public class Pan_Carnie
