// Stand-in for 2D Toolkit's sprite base class: the game only moves and shows its objects; nothing is drawn.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
} // tk2dBaseSprite
