/*
 * The platforms the game tells apart for per-platform values and overrides. Standalone is the
 * default of every per-platform entry.
 */

/// <summary>
/// Platform the game runs on.
/// </summary>
public enum Platform
{
	Standalone,
	android
} // Platform
