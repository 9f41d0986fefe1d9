/*
 * Player: the user's player object. automated is set when the game is driven by an automated run rather
 * than by a person, so that the player is not redirected to other screens.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
	public bool automated = false;
} // Player
