/*
 * A component holding a scale modifier set in the inspector, with a method to apply it.
 */
using UnityEngine;

public class DisplayTransformModifiers : MonoBehaviour
{
    [SerializeField]
    private float   m_scale_modifier;

    public void apply_transform_modifiers() { }
}
