/*
 * MoreButton.cs - the more button: shows its falling-gifts marker while gifts fall on the board.
 */
public class MoreButton : FallingGiftsButton<MoreButton>
{
} // MoreButton
