/*
 * The darkened background behind a back-stop dialog: it sits one layer under the dialog and is
 * shown and hidden with the dialog's transitions.
 */
using UnityEngine;

public class DarkenedBackground : MonoBehaviour
{
	// Set for a second background of a dialog that already has one; only the first one is reported
	// to the game state.
	public bool is_duplicate = false;

	//==========================================================================
	// Places the background on the layer of its dialog, hidden until the dialog is shown.
	public void init(uint layer_index)
	{
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null)
		{
			panel.depth = (int)layer_index;
		} // if

		transition(false);

		return;
	} // init()

	//==========================================================================
	public void transition(bool is_active)
	{
		gameObject.SetActive(is_active);

		return;
	} // transition()
} // DarkenedBackground
