// Stand-in for NGUI's UIPanel, UIRoot and UIDraggableCamera: they keep their settings (alpha, depth, sorting
// order, manual width); nothing is drawn or scaled.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
	public int depth;
	public int sortingOrder;
} // UIPanel

public class UIRoot : MonoBehaviour
{
	public int manualWidth;
} // UIRoot

public class UIDraggableCamera : MonoBehaviour
{
} // UIDraggableCamera
