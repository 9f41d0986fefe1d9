/*
 * The service's view of the refill mannequin: whether it is on screen, set by the game.
 */
public class ICPService
{
	public class RefillState
	{
		public bool IsMannequinActive = false;
	} // RefillState

	public readonly RefillState Refill = new RefillState();
} // ICPService
