/*
 * Sits on the object of the game's audio source and names the sound effect it last loaded.
 */
using UnityEngine;

public class SoundFXLoaderComponent : MonoBehaviour
{
	public string SoundToLoad = "";
} // SoundFXLoaderComponent
