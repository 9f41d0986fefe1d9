/*
 * Drill facility of the game; its types name the drills reported to the game center.
 */
public class DrillFacility
{
	public enum type
	{
		Orange
	} // type
} // DrillFacility
