/*
 * The free coins screen, showing the offer walls.
 */

public class OfferWallScreenUI : folder_screen<OfferWallScreenUI>
{
} // OfferWallScreenUI
