/*
 * Item interface of the puzzle cards, registered with the ItemHandler; it keeps the puzzle
 * manager the cards belong to.
 */
public class PuzzleCardInterface : ItemInterface
{
	private readonly PuzzleManager m_puzzle_manager;

	public PuzzleCardInterface(PuzzleManager puzzle_manager)
	{
		this.m_puzzle_manager = puzzle_manager;
		return;
	} // PuzzleCardInterface()
} // PuzzleCardInterface
