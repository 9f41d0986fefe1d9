// Stand-in for the Wellezo SDK: nothing of it is called; the scripts only import its namespaces.
namespace Wellezo.Core.Util
{
	// Keeps the namespace that the scripts import.
	internal static class Namespace
	{
	} // Namespace
}

namespace Wellezo.Zdk.Services.TuneBridge
{
	// Keeps the namespace that the scripts import.
	internal static class Namespace
	{
	} // Namespace
}
