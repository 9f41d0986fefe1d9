/*
 * An ItemCollectable that adds two inspector flags: heavy and ride piece.
 */
using UnityEngine;

public class ItemTypePuzzle : ItemCollectable
{
	[SerializeField] private bool		m_is_heavy = false;

	[SerializeField]
	private bool m_is_ride_piece = false;
}
