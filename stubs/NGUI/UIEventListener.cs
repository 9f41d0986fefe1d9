// Stand-in for NGUI's UIEventListener: hands the events NGUI sends to its object (press, click, select)
// to delegates, with a parameter the owner keeps on it.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	public object parameter;

	public VoidDelegate onClick;
	public BoolDelegate onHover;
	public BoolDelegate onPress;
	public BoolDelegate onSelect;

	private void OnClick() { if (onClick != null) { onClick(gameObject); } }
	private void OnPress(bool isPressed) { if (onPress != null) { onPress(gameObject, isPressed); } }
	private void OnSelect(bool selected) { if (onSelect != null) { onSelect(gameObject, selected); } }

	// The listener on go, added if it has none.
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) { listener = go.AddComponent<UIEventListener>(); }
		return listener;
	}
} // UIEventListener
