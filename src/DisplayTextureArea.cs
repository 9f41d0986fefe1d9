/*
 * A component with a method that takes a Texture2D to display.
 */
using UnityEngine;

public class DisplayTextureArea : MonoBehaviour
{
    public void create_display_texture(Texture2D texture) { }
}
