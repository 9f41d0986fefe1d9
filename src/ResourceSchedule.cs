/*
 * When a resource loader loads its resource.
 */

public class ResourceSchedule
{
	public enum Priority
	{
		normal,
		immediate,
	} // Priority
} // ResourceSchedule
