/*
 * The touch input of the game screens, which the game turns off for reasons of its own (a tutorial
 * on screen, for one); the input is active while no reason holds it off.
 */
using System.Collections.Generic;

public static class TouchInputController
{
	// Why the touch input is off.
	public enum DisableReasons
	{
		TUTORIAL,
	} // DisableReasons

	private static HashSet<DisableReasons> s_disable_reasons = new HashSet<DisableReasons>();

	//==========================================================================
	// Turns the input on or off for the reason.
	public static void set_input_enable(DisableReasons reason, bool is_enabled)
	{
		if (is_enabled)
		{
			s_disable_reasons.Remove(reason);
		} // if
		else
		{
			s_disable_reasons.Add(reason);
		} // else

		return;
	} // set_input_enable()

	//==========================================================================
	// True while no reason holds the input off.
	public static bool get_global_active()
	{
		return s_disable_reasons.Count == 0;
	} // get_global_active()
} // TouchInputController
