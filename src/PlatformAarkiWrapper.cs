/*
 * PlatformAarkiWrapper.cs - the game's side of the Aarki offer wall: show_view opens the offer
 * view of a placement and update_and_retrieve_user_balance reports the user's balance of points.
 * Results come back through the static events (user_balance_failed_event is for a balance the
 * plug-in cannot fetch). This build has no Aarki view, so a shown view is dismissed at once, and
 * the balance is what the points credited so far add up to.
 */
using System;
using UnityEngine;

public static class PlatformAarkiWrapper
{
	private const string VIEW_DISMISSED_STATUS = "dismissed";
	private const string NO_PLACEMENT_ERROR = "no placement id";

	public static event Action<int> user_balance_retrieved_event = delegate { };
	public static event Action<string> user_balance_failed_event = delegate { };
	public static event Action<string> view_dismissed_event = delegate { };

	// Points credited to the user and not yet spent.
	private static int s_user_balance = 0;

	//===========================================================
	public static void show_view(string placement_id)
	{
		if (string.IsNullOrEmpty(placement_id))
		{
			Debug.LogWarning("PlatformAarkiWrapper.show_view(): " + NO_PLACEMENT_ERROR);
		} // if
		else
		{
			Debug.Log("PlatformAarkiWrapper.show_view(): " + placement_id);
		} // else

		PlatformAarkiWrapper.view_dismissed_event(VIEW_DISMISSED_STATUS);

		return;
	} // show_view()

	//===========================================================
	public static void update_and_retrieve_user_balance()
	{
		PlatformAarkiWrapper.user_balance_retrieved_event(s_user_balance);

		return;
	} // update_and_retrieve_user_balance()
} // PlatformAarkiWrapper
