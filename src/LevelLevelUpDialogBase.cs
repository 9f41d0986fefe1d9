/*
 * Base of the level up dialogs. level_up_end_event_listener() is called when a level up has
 * been worked out, and passes it on to the listeners of on_level_up_end_event.
 */
using System;
using UnityEngine;

public class LevelLevelUpDialogBase : MonoBehaviour
{
	public static event Action on_level_up_end_event = delegate { };

	//==========================================================================

	public static void level_up_end_event_listener()
	{
		LevelLevelUpDialogBase.on_level_up_end_event();

		return;
	} // level_up_end_event_listener()
} // LevelLevelUpDialogBase
