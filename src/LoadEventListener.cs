/*
 * LoadEventListener: listens for the load event of one object (a dialog widget), created when the dialog
 * is disabled. It holds the object it listens for.
 */
using UnityEngine;

public class LoadEventListener
{
	private GameObject m_game_object;

	//==========================================================================
	public LoadEventListener(GameObject game_object)
	{
		this.m_game_object = game_object;

		return;
	} // LoadEventListener()
} // LoadEventListener
