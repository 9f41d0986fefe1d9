/*
 * A sprite drawn on a plane; UnityHelper keeps its components when it strips non-visual components.
 */
using UnityEngine;

public class SimpleSprite : MonoBehaviour
{
} // SimpleSprite
