/*
 * A component that requires a Renderer: Unity adds one when this component is attached and blocks
 * its removal while this component remains.
 */
using UnityEngine;

/// <summary>
/// This class changes the color of the text over time.
/// It is not alpha blended. You choose the colors.
/// </summary>
[RequireComponent(typeof(Renderer))]
public class TextColorChanger : MonoBehaviour
{
    public TextColorChanger()
    {
    }

    private void Start()
    {
    }
}
