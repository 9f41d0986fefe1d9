/*
 * The sprite drawn as the mouse cursor; it follows the mouse while shown.
 */
using UnityEngine;

public class MouseCursorSprite : MonoBehaviour
{
	private static MouseCursorSprite s_instance = null;

	[SerializeField] private Camera m_ui_camera;

	//==========================================================================
	private void Awake()
	{
		s_instance = this;

		return;
	} // Awake()

	//==========================================================================
	private void Update()
	{
		MouseCursorSprite.reset_cursor_position();

		return;
	} // Update()

	//==========================================================================
	public static bool is_cursor_visible()
	{
		return s_instance != null && s_instance.gameObject.activeSelf;
	} // is_cursor_visible()

	//==========================================================================
	// Puts the cursor sprite where the mouse is.
	public static void reset_cursor_position()
	{
		Vector3 position = s_instance.m_ui_camera.ScreenToWorldPoint(Input.mousePosition);
		position.z = s_instance.transform.position.z;
		s_instance.transform.position = position;

		return;
	} // reset_cursor_position()

	//==========================================================================
	public static void show_cursor()
	{
		s_instance.gameObject.SetActive(true);

		return;
	} // show_cursor()
} // MouseCursorSprite
