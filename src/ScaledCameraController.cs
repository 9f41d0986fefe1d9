/*
 * The camera of a scaled scene, with the spacing between the layers of its user interface.
 */
using UnityEngine;

public class ScaledCameraController : MonoBehaviour
{
	public float gui_spacing = 1.0f;
} // ScaledCameraController
