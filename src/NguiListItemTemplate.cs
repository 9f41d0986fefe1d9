/*
 * Holds a template GameObject and a UIDraggableCamera reference, both set in the inspector.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("NGUI/NData/List Item Template")]
public class NguiListItemTemplate : MonoBehaviour {
	public GameObject Template;
	public UIDraggableCamera DraggableCamera; // Sibling class to UIScrollView that handles draggable component.
}
