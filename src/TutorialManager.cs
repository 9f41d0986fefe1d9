/*
 * Keeps which triggered tutorials the player has already seen (in the player prefs), and whether
 * the maintenance tutorial has started.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
	private const int TUTORIAL_SEEN_VALUE = 1;

	public static TutorialManager instance = null;

	// Nothing sets it, so it stays false.
	public bool maintenance_started = false;

	public event System.Action<string> on_tutorial_triggered_event = delegate {};

	//==========================================================================
	private void Awake()
	{
		TutorialManager.instance = this;

		return;
	} // Awake()

	//==========================================================================
	// True while the tutorial of the key has not been shown yet.
	public bool TutorialNeededToTrigger(string tutorial_key)
	{
		return SaveLoad.get_int(tutorial_key, 0) != TUTORIAL_SEEN_VALUE;
	} // TutorialNeededToTrigger()

	//==========================================================================
	// Shows the tutorial of the key (to the listeners) and marks it seen.
	public void trigger_tutorial(string tutorial_key)
	{
		SaveLoad.set_int(tutorial_key, TUTORIAL_SEEN_VALUE);
		on_tutorial_triggered_event(tutorial_key);

		return;
	} // trigger_tutorial()
} // TutorialManager
