/*
 * The screen of the bonus items on sale.
 */

public class BonusItemScreenUI : folder_screen<BonusItemScreenUI>
{
	//==========================================================================
	public static void Show()
	{
		BonusItemScreenUI.get_instance().show();
		// The buttons show their cost and whether the player can afford it.
		foreach (BonusItemButton button in BonusItemScreenUI.get_instance().GetComponentsInChildren<BonusItemButton>(true))
		{
			button.init();
		} // foreach

		return;
	} // Show()

	//==========================================================================
	// Leaving the screen turns touch input back on, which the bonus items button turned off.
	private void OnDisable()
	{
		if (NGUIInputManager.Instance != null)
		{
			NGUIInputManager.Instance.CanProcessInput = true;
		} // if

		return;
	} // OnDisable()
} // BonusItemScreenUI
