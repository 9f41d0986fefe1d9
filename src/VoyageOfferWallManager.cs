/*
 * The offer wall of the voyage provider: the places from which it is shown.
 */

public class VoyageOfferWallManager
{
	public enum VOYAGE_DISPLAY_TYPE
	{
		OUT_OF_COINS,
	} // VOYAGE_DISPLAY_TYPE
} // VoyageOfferWallManager
