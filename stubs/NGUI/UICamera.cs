// Stand-in for NGUI's UICamera: each frame it reads the touches (or, with none, the left mouse button), casts a
// ray through its camera at the colliders of its event layers, and sends the object hit what NGUI sends:
// OnPress(true) when the touch begins; OnPress(false) when it ends, then, unless the touch was dragged off,
// OnClick and this game's OnClickNoDrag; a clicked object is selected (OnSelect). The start program's click
// delivers the same sequence to an object through deliver_click.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 totalDelta;
		public GameObject current;
		public GameObject pressed;
	} // MouseOrTouch

	private const int MOUSE_ID = -1;
	private const float DRAG_THRESHOLD = 40f;

	public int eventReceiverMask = -1;

	public static MouseOrTouch currentTouch;
	public static RaycastHit lastHit;
	public static float lastClickTime = float.NegativeInfinity;

	private static readonly Dictionary<int, MouseOrTouch> s_touches = new Dictionary<int, MouseOrTouch>();
	private static GameObject s_selected;
	private static int s_frame;

	// The UI camera's click on target: press, release and click, as a touch on it would give.
	public static void deliver_click(GameObject target)
	{
		begin_frame();
		MouseOrTouch touch = new MouseOrTouch { pos = Input.mousePosition, current = target };
		press(touch);
		release(touch);
	}

	private void Update()
	{
		foreach (UICamera first in FindObjectsOfType<UICamera>())
		{
			if (!first.enabled) { continue; }
			if (first != this) { return; }
			break;
		}
		begin_frame();
		if (Input.touchCount > 0)
		{
			foreach (Touch t in Input.touches)
			{
				process(t.fingerId, t.position, t.phase == TouchPhase.Began, t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			}
		}
		else if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonUp(0))
		{
			process(MOUSE_ID, Input.mousePosition, Input.GetMouseButtonDown(0), Input.GetMouseButtonUp(0));
		}
	}

	// A new run of the engine (its time starts again) starts with no touches, selection or clicks.
	private static void begin_frame()
	{
		if (Time.frameCount < s_frame)
		{
			s_touches.Clear();
			s_selected = null;
			currentTouch = null;
			lastClickTime = float.NegativeInfinity;
		}
		s_frame = Time.frameCount;
	}

	private static void process(int id, Vector2 pos, bool began, bool ended)
	{
		MouseOrTouch touch;
		if (!s_touches.TryGetValue(id, out touch))
		{
			touch = new MouseOrTouch { pos = pos };
			s_touches[id] = touch;
		}
		touch.totalDelta = began ? Vector2.zero : touch.totalDelta + (pos - touch.pos);
		touch.pos = pos;
		if (began || ended)
		{
			RaycastHit hit;
			touch.current = raycast(pos, out hit) ? hit.collider.gameObject : null;
			if (touch.current != null) { lastHit = hit; }
		}
		if (began) { press(touch); }
		if (ended)
		{
			release(touch);
			s_touches.Remove(id);
		}
	}

	// The nearest collider on an event layer of an enabled UI camera under the screen point.
	private static bool raycast(Vector2 pos, out RaycastHit hit)
	{
		hit = new RaycastHit();
		foreach (UICamera ui in FindObjectsOfType<UICamera>())
		{
			Camera cam = ui.camera;
			if (!ui.enabled || cam == null || !cam.enabled) { continue; }
			Ray ray = cam.ScreenPointToRay(pos);
			if (Physics.Raycast(ray, out hit, cam.farClipPlane - cam.nearClipPlane, cam.cullingMask & ui.eventReceiverMask))
			{
				// As NGUI, a collider under a panel faded out takes no touch.
				UIPanel panel = NGUITools.FindInParents<UIPanel>(hit.collider.gameObject);
				return panel == null || panel.alpha >= 0.001f;
			}
		}
		return false;
	}

	private static void press(MouseOrTouch touch)
	{
		currentTouch = touch;
		touch.pressed = touch.current;
		notify(touch.pressed, "OnPress", true);
		if (touch.pressed != s_selected) { select(null); }
		currentTouch = null;
	}

	private static void release(MouseOrTouch touch)
	{
		currentTouch = touch;
		GameObject target = touch.pressed;
		if (target != null)
		{
			notify(target, "OnPress", false);
			bool dragged = touch.totalDelta.magnitude >= DRAG_THRESHOLD;
			if (!dragged || touch.current == target)
			{
				if (target != s_selected) { select(target); }
				notify(target, "OnClick", null);
				if (!dragged) { notify(target, "OnClickNoDrag", null); }
				lastClickTime = Time.realtimeSinceStartup;
			}
		}
		touch.pressed = null;
		currentTouch = null;
	}

	private static void select(GameObject go)
	{
		GameObject old = s_selected;
		s_selected = go;
		notify(old, "OnSelect", false);
		notify(go, "OnSelect", true);
	}

	private static void notify(GameObject go, string message, object value)
	{
		if (go != null) { go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver); }
	}
} // UICamera
