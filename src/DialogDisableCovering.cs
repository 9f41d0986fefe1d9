/*
 * Clears the covering flag on the sibling DialogBase when the object wakes.
 */
using UnityEngine;

[RequireComponent (typeof(DialogBase))]
public class DialogDisableCovering : MonoBehaviour {

	void Awake() {
		GetComponent<DialogBase>().HasCovering = false;
	}
}
