/*
 * A component whose Awake Unity calls once, on first activation; Unity also runs its constructor,
 * so the constructor must not touch Unity APIs.
 */
using UnityEngine;

public class PlayHavenRemover : MonoBehaviour
{
	public PlayHavenRemover()
    {
    }

    private void Awake()
    {
    }
}
