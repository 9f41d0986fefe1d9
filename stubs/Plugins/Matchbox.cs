// Stand-in for the Matchbox SDK: nothing of it is called; the scripts only import its namespace.
namespace Matchbox
{
	// Keeps the namespace that the scripts import.
	internal static class Namespace
	{
	} // Namespace
}
