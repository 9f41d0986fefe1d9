/*
 * MasterAudio.cs - the names of the sound cues the game plays through Audio.
 */
public static class MasterAudio
{
	public static class Symbols
	{
		public const string BarrierWallClank = "BarrierWallClank";
	} // Symbols
} // MasterAudio
