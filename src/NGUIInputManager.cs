/*
 * Turns the NGUI input (the UI cameras) on and off for the whole game.
 */
using UnityEngine;

public class NGUIInputManager : MonoBehaviour
{
	private static NGUIInputManager s_instance = null;

	private bool m_can_process_input = true;

	public static NGUIInputManager Instance
	{
		get { return s_instance; }
	} // Instance

	public bool CanProcessInput
	{
		get { return m_can_process_input; }
		set
		{
			m_can_process_input = value;
			foreach (UICamera ui_camera in GameObject.FindObjectsOfType<UICamera>())
			{
				ui_camera.enabled = value;
			} // foreach
		}
	} // CanProcessInput

	//==========================================================================
	private void Awake()
	{
		s_instance = this;

		return;
	} // Awake()
} // NGUIInputManager
