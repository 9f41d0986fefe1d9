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
} // BonusItemScreenUI
