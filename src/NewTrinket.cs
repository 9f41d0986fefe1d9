/*
 * NewTrinket: marks a prize (trinket) that has just entered play. It holds the sparkle effect object that
 * plays on the new trinket.
 */
using UnityEngine;

public class NewTrinket : MonoBehaviour
{
	public GameObject sparkle;
} // NewTrinket
