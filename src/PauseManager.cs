/*
 * Tells listeners when the game pauses and when it goes on again. Listeners registered for before the
 * pause hear it before the game stops; the ones for after the pause hear it when it resumes.
 */
using System.Collections.Generic;

public static class PauseManager
{
	private static readonly List<System.Action> s_before_pause_listeners = new List<System.Action>();
	private static readonly List<System.Action> s_after_pause_listeners = new List<System.Action>();

	private static bool s_is_paused = false;

	public static bool IsPaused
	{
		get { return s_is_paused; }
	} // IsPaused

	//==========================================================================================

	/// <summary>
	/// Adds a listener for before the pause; with call_first it is called ahead of the others.
	/// </summary>
	public static void register_before_pause_event(bool call_first, System.Action listener)
	{
		if (call_first)
		{
			s_before_pause_listeners.Insert(0, listener);
		} // if
		else
		{
			s_before_pause_listeners.Add(listener);
		} // else

		return;
	} // register_before_pause_event()

	//==========================================================================================

	public static void register_after_pause_event(System.Action listener)
	{
		s_after_pause_listeners.Add(listener);

		return;
	} // register_after_pause_event()

	//==========================================================================================

	public static void pause()
	{
		if (s_is_paused)
		{
			return;
		} // if

		foreach (System.Action listener in s_before_pause_listeners.ToArray())
		{
			listener();
		} // foreach

		s_is_paused = true;

		return;
	} // pause()

	//==========================================================================================

	public static void resume()
	{
		if (!s_is_paused)
		{
			return;
		} // if

		s_is_paused = false;

		foreach (System.Action listener in s_after_pause_listeners.ToArray())
		{
			listener();
		} // foreach

		return;
	} // resume()
} // PauseManager
