/*
 * The game's calls out of the app: quitting shows the quit interstitial, which then quits.
 */

public static class ExternalActivity
{
	//==========================================================================
	public static void quit_app()
	{
		AdSystem.instance.show_quit_game_interstitial();

		return;
	} // quit_app()
} // ExternalActivity
