/*
 * Application-wide switches: suppress_interstitials, set by the game, keeps the screen-change and
 * new-session interstitials from being asked for.
 */
public static class App
{
	public static bool suppress_interstitials = false;
} // App
