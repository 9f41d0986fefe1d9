/*
 * Which level of mesh detail the device shows: objects with a high-poly and a low-poly variant
 * activate the one that is set here.
 */

public static class MPTKMeshRenderer
{
	public static bool highPoly = true;
	public static bool lowPoly = false;
} // MPTKMeshRenderer
