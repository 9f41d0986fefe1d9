/*
 * The screen of the bonus items on sale.
 */

public class BonusItemScreenUI : folder_screen<BonusItemScreenUI>
{
	//==========================================================================
	protected override void Awake()
	{
		base.Awake();
		// After each purchase the buttons follow the balance, as when the screen opens.
		foreach (BonusItemButton button in GetComponentsInChildren<BonusItemButton>(true))
		{
			button.on_purchase_made_event += (identifier) => init_buttons();
		} // foreach

		return;
	} // Awake()

	//==========================================================================
	public static void Show()
	{
		BonusItemScreenUI.get_instance().show();
		init_buttons();

		return;
	} // Show()

	//==========================================================================
	// The buttons show their cost and whether the player can afford it.
	private static void init_buttons()
	{
		foreach (BonusItemButton button in BonusItemScreenUI.get_instance().GetComponentsInChildren<BonusItemButton>(true))
		{
			button.init();
		} // foreach

		return;
	} // init_buttons()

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
