/*
 * Tags an object as a puzzle piece by board and puzzle id, both -1 until set, with heavy and ride
 * flags.
 */
using UnityEngine;

public class PuzzleTrinket : MonoBehaviour
{
    public int m_board_id = -1;
    public int m_puzzle_id = -1;
    
    public bool m_is_heavy_piece = false;
    public bool m_is_ride_piece = false;
}
