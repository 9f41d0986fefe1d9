// Stand-in for the Pixel Crushers Dialogue System: nothing of it is called; the scripts only import its namespace.
namespace PixelCrushers.DialogueSystem
{
	// Keeps the namespace that the scripts import.
	internal static class Namespace
	{
	} // Namespace
}
