/*
 * A plain C# class, not a component, so it is created with new; it holds no fields of its own.
 */
using UnityEngine;

public class NormalizedScreenCoordinates
{
	public NormalizedScreenCoordinates()
	{
	}
}
