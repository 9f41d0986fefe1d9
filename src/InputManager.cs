/*
 * Touch input of the game: InputManager sends every batch of touches, as TouchResult entries with the
 * game object each touch hit, to the listeners of on_touched_event. debug_dispatch_touch_press lets
 * code (e.g. the automatic coin dropper) send a press at a point of the board, as if a finger had touched it there.
 */
using System.Collections.Generic;
using UnityEngine;

public class TouchResult
{
	public enum Phase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled,
	} // Phase

	public Phase phase;
	public Vector2 position;
	public GameObject game_object;
} // TouchResult

public class InputManager : MonoBehaviour
{
	public static InputManager instance = null;

	public event System.Action<List<TouchResult>> on_touched_event;

	private void Awake()
	{
		InputManager.instance = this;

		return;
	} // Awake()

	//==========================================================================================
	// Each frame's touches, with the object each one touched, go to the listeners.
	private void Update()
	{
		if (Input.touchCount == 0)
		{
			return;
		} // if

		Camera camera = Camera.main;
		List<TouchResult> touch_results = new List<TouchResult>();

		foreach (Touch touch in Input.touches)
		{
			TouchResult touch_result = new TouchResult();
			touch_result.phase = (TouchResult.Phase)touch.phase;
			touch_result.position = touch.position;

			RaycastHit hit;
			if (camera != null && Physics.Raycast(camera.ScreenPointToRay(touch.position), out hit, camera.farClipPlane, camera.cullingMask))
			{
				touch_result.game_object = hit.collider.gameObject;
			} // if

			touch_results.Add(touch_result);
		} // foreach

		dispatch_touches(touch_results);

		return;
	} // Update()

	//==========================================================================================

	public void dispatch_touches(List<TouchResult> touch_results)
	{
		if (this.on_touched_event != null)
		{
			this.on_touched_event(touch_results);
		} // if

		return;
	} // dispatch_touches()

	//==========================================================================================

	// A press at a point of the board (x across it, y along it), where the main camera shows that point.
	public void debug_dispatch_touch_press(Vector2 board_position)
	{
		Camera camera = Camera.main;
		Vector2 screen_position = (camera != null) ? (Vector2)camera.WorldToScreenPoint(new Vector3(board_position.x, 0f, board_position.y)) : board_position;

		TouchResult touch_result = new TouchResult();
		touch_result.phase = TouchResult.Phase.Began;
		touch_result.position = screen_position;

		RaycastHit hit;

		if (camera != null && Physics.Raycast(camera.ScreenPointToRay(screen_position), out hit, camera.farClipPlane, camera.cullingMask))
		{
			touch_result.game_object = hit.collider.gameObject;
		} // if

		List<TouchResult> touch_results = new List<TouchResult>();
		touch_results.Add(touch_result);

		dispatch_touches(touch_results);

		return;
	} // debug_dispatch_touch_press()
} // InputManager
