/*
 * The steps of the limbo tutorial: each asks the player to do one thing, and finishing the step
 * asked moves the tutorial to the next one. The step reached is saved in the player prefs.
 */
using UnityEngine;

public static class TutorialSteps
{
	public enum LimbotialSteps
	{
		PUZZLE_SCREEN_OPENED,
		LEADERBOARD_SCREEN_OPENED,
		PRIZE_SCREEN_OPENED,
	} // LimbotialSteps

	private const string CURRENT_STEP_PREF_KEY = "limbotial_current_step";

	public static LimbotialSteps CurrentStep
	{
		get { return (LimbotialSteps)SaveLoad.get_int(CURRENT_STEP_PREF_KEY, 0); }
	} // CurrentStep

	//==========================================================================
	// Moves on to the next step when the step finished is the one asked now.
	public static void set_current_question_finished(LimbotialSteps step)
	{
		if (step == TutorialSteps.CurrentStep)
		{
			SaveLoad.set_int(CURRENT_STEP_PREF_KEY, (int)step + 1);
		} // if

		return;
	} // set_current_question_finished()
} // TutorialSteps
