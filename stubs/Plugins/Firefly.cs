// Stand-in for the Firefly SDK (cloud backups): there is no server, so no backup is ever being restored.
namespace FireflySDK
{
	public static class Utils
	{
		public static bool IsRestoringFromBackups { get { return false; } }
	} // Utils
}
