/*
 * Dialog boxes made from code: Dialog.instance creates a dialog box component with the screen
 * data it shows. Every dialog box derives from Dialog.
 */
using System.Collections.Generic;
using UnityEngine;

public class Dialog : MonoBehaviour
{
	public static Dialog instance = null;

	// Nothing sets it, so get_building_dialog_from_activity_feed finds none.
	public bool m_opened_from_activity_feed = false;

	private object m_screen_data;
	private List<Dialog> m_open_dialogs = new List<Dialog>();

	public object ScreenData
	{
		get { return m_screen_data; }
	} // ScreenData

	//==========================================================================
	protected virtual void Awake()
	{
		if (Dialog.instance == null)
		{
			Dialog.instance = this;
		} // if

		return;
	} // Awake()

	//==========================================================================
	// Creates the dialog box T, from its prefab of the type's name, showing the screen data.
	public T G2U_CreateDialog<T>(object screen_data, GameObject owner = null) where T : Component
	{
		GameObject dialog_object = (GameObject)Instantiate(Resources.Load(typeof(T).Name, typeof(GameObject)));
		dialog_object.name = typeof(T).Name;
		dialog_object.transform.parent = transform;

		T dialog_box = dialog_object.GetComponent<T>();
		if (dialog_box == null)
		{
			dialog_box = dialog_object.AddComponent<T>();
		} // if
		Dialog dialog = dialog_box as Dialog;
		if (dialog != null)
		{
			dialog.m_screen_data = screen_data;
			m_open_dialogs.RemoveAll((open_dialog) => open_dialog == null);
			m_open_dialogs.Add(dialog);
		} // if

		return dialog_box;
	} // G2U_CreateDialog()

	//==========================================================================
	// The open dialog that was opened from the activity feed for a building, or null.
	public Dialog get_building_dialog_from_activity_feed()
	{
		foreach (Dialog dialog in m_open_dialogs)
		{
			if (dialog != null && dialog.m_opened_from_activity_feed)
			{
				return dialog;
			} // if
		} // foreach

		return null;
	} // get_building_dialog_from_activity_feed()

	//==========================================================================
	// Closes the dialog box.
	public void close()
	{
		Destroy(gameObject);

		return;
	} // close()
} // Dialog
