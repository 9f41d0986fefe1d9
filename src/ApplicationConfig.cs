/*
 * ApplicationConfig.cs - switches of the application build: whether metrics events are sent.
 */

public static class ApplicationConfig
{
	// When false, metrics events are only logged, not sent.
	public static bool enable_metrics = true;
} // ApplicationConfig
