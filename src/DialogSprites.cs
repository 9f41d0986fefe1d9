/*
 * The sprites of the dialogs, and whether the limbo artwork is ready to be downloaded for them.
 */

public static class DialogSprites
{
	public static bool ms_ready_to_download_limbo = false;
} // DialogSprites
