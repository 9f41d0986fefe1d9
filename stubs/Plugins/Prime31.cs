// Stand-in for Prime31's common code (P31, P31RestKit): the app's build number.
namespace P31
{
	public static class ApplicationInfo
	{
		public static int BuildNumber { get { return 1; } }
	} // ApplicationInfo
}

namespace P31RestKit
{
	// Nothing of the rest kit is called; this keeps the namespace that the scripts import.
	internal static class Namespace
	{
	} // Namespace
}
