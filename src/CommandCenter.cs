/*
 * The command center of the spins: how many free spins the player has left.
 */

public static class CommandCenter
{
	// Nothing sets it, so it stays 0.
	public static int free_spins_left = 0;

	//==========================================================================
	// True while the spins are free; last_payout is the payout of the spin just played, which
	// counts as a free spin's payout while free spins are left.
	public static bool isFreeSpinning(uint last_payout)
	{
		return CommandCenter.free_spins_left > 0;
	} // isFreeSpinning()
} // CommandCenter
