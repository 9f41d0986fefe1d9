using UnityEngine;

/* Basic script to set the Horizontal FOV
 * so as the target aspect ratio gets narrower
 * you see more vertical space, but exactly
 * the same horizontal space.
 *
 * The aspect ratio that we want to maintain
 * is the target ratio when we designed the game.
 */

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class HorizontalAspectRatioFixer : MonoBehaviour
{
    [SerializeField] private float m_desired_horizontal_fov;

    Camera m_camera;
    void Awake()
    {
    }

    void update_aspect_ratio()
    {
    }

    void OnEnable()
    {
    }
}
