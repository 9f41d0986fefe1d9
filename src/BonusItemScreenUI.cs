/*
 * The screen of the bonus items on sale.
 */

public class BonusItemScreenUI : folder_screen<BonusItemScreenUI>
{
	//==========================================================================
	public static void Show()
	{
		BonusItemScreenUI.get_instance().show();

		return;
	} // Show()
} // BonusItemScreenUI
