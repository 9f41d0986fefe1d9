/*
 * SceneEnums: the names of the scenes the game loads.
 */

public static class SceneEnums
{
	public const string MainMenu_SceneName = "MainMenu";
} // SceneEnums
