/*
 * Sends the screen-load events of the dialog manager to the listeners added for them.
 */
using System;
using System.Collections.Generic;

public class ScreenResourceLoadDispatcher
{
	public const string SCREEN_LOAD_COMPLETED = "screen_load_completed";

	private Dictionary<string, Delegate> m_listeners = new Dictionary<string, Delegate>();

	//==========================================================================
	public void Dispatch<T1, T2>(string event_name, T1 arg1, T2 arg2)
	{
		Delegate listeners;
		if (m_listeners.TryGetValue(event_name, out listeners) && listeners != null)
		{
			((Action<T1, T2>)listeners)(arg1, arg2);
		} // if

		return;
	} // Dispatch()
} // ScreenResourceLoadDispatcher
