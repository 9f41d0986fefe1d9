/*
 * Draws a canvas of the user interface with the camera of the scaled scene it belongs to, at the
 * depth level it is given.
 */
using UnityEngine;

public class CanvasController : MonoBehaviour
{
	public Camera scaled_camera;
	public int depth_level;
} // CanvasController
