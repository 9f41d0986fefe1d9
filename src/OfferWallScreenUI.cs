/*
 * The free coins screen, showing the offer walls: shown, it asks the offer walls for the points
 * earned so far (the offer wall manager turns them into coins) and opens the default offer wall.
 */
using UnityEngine;

public class OfferWallScreenUI : folder_screen<OfferWallScreenUI>
{
	private static OfferWallManager s_offer_wall_manager = null;
	private static ItemHandler s_item_handler = null;

	//==========================================================================
	public static void set_handlers(OfferWallManager offer_wall_manager, ItemHandler item_handler)
	{
		s_offer_wall_manager = offer_wall_manager;
		s_item_handler = item_handler;

		return;
	} // set_handlers()

	//==========================================================================
	// The wall opened, the screen hides again, so the next press shows it anew.
	private void LateUpdate()
	{
		gameObject.SetActive(false);

		return;
	} // LateUpdate()

	//==========================================================================
	private void OnEnable()
	{
		if (s_offer_wall_manager != null)
		{
			s_offer_wall_manager.activate(s_item_handler);
			s_offer_wall_manager.show_offerwall();
		} // if

		return;
	} // OnEnable()
} // OfferWallScreenUI
