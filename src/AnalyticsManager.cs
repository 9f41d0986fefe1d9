/*
 * AnalyticsManager.cs - the analytics component at the top of the UI: it remembers the dialog
 * shown before the main menu gave way (prev_to_mm_dialog), tracks category/action/label events and
 * posts location events, all sent to analytics. AnalyticsTracker names the categories, actions and
 * labels.
 */
using UnityEngine;

public static class AnalyticsTracker
{
	public enum Category
	{
		PRIZES
	} // Category

	public enum Action
	{
		VIEW
	} // Action

	public enum Label
	{
		CM_PRIZESMASHER,
		CM_BIGWIN,
		CM_MEGAWIN
	} // Label
} // AnalyticsTracker

public class AnalyticsManager : MonoBehaviour
{
	private const string TRACK_EVENT_NAME = "TRACK";
	private const string LOCATION_SEPARATOR = "?";

	// First part of every game location; the scene sets it.
	[SerializeField] private string m_game_location_root = "game";

	// The dialog that was showing before the main menu was replaced by a dialog.
	public PromptTypes prev_to_mm_dialog;

	//===========================================================
	public void set_prev_to_mm_dialog(PromptTypes prompt_type)
	{
		prev_to_mm_dialog = prompt_type;

		return;
	} // set_prev_to_mm_dialog()

	//===========================================================
	// Where the player is, as parts separated by '?': the root, then the last dialog.
	//===========================================================
	public string CurrentGameLocation()
	{
		return m_game_location_root + LOCATION_SEPARATOR + prev_to_mm_dialog.ToString();
	} // CurrentGameLocation()

	//===========================================================
	public void track_event(AnalyticsTracker.Category category, AnalyticsTracker.Action action, AnalyticsTracker.Label label)
	{
		Analytics events = new Analytics();

		events.setEvent(TRACK_EVENT_NAME);
		events.setParameter("category", category.ToString());
		events.setParameter("action", action.ToString());
		events.setParameter("label", label.ToString());
		events.save();

		return;
	} // track_event()

	//===========================================================
	public void post_event(string event_name)
	{
		Analytics events = new Analytics();

		events.setEvent(event_name);
		events.save();

		return;
	} // post_event()
} // AnalyticsManager
