/*
 * A component holding a child 3D object made from a prefab and its cached transform, with a
 * rotation rate of 30 degrees per second.
 */
using UnityEngine;

public class RotatingObject : MonoBehaviour
{
    private GameObject  m_child_3d_object;
    private Transform   m_cached_transform;        
    private float       ROTATION_DEGREES_PER_SECOND = 30f;

    public RotatingObject() { }

    void Awake() { }

    void FixedUpdate() { }

    public void create_display_object(GameObject prefab) { }
}
