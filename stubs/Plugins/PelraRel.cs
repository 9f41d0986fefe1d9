// Stand-in for the PelraRel metrics SDK: nothing of it is called; the scripts only import its namespace.
namespace PelraRel.HitItRich.Metrics
{
	// Keeps the namespace that the scripts import.
	internal static class Namespace
	{
	} // Namespace
}
