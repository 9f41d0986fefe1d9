/*
 * Holds the state of the coin refill: whether a refill is under way, set by the game.
 */
public class RefillManager
{
	public class RefillState
	{
		public bool IsActive = false;
	} // RefillState

	public static readonly RefillManager instance = new RefillManager();

	public readonly RefillState refill_state = new RefillState();
} // RefillManager
