/*
 * Coin.cs - a coin on the pusher board: its type, its bonus values, its run-time identifier and the
 * value of one coin shared by every coin.
 */
using UnityEngine;

public class Coin : ItemCollectable
{
	public enum Type
	{
		NONE = 0,
		COPPER = 1,
		GOLD = 2,
		DIAMOND = 3,
		BLUE = 4,
		RED = 5,
		ORANGE = 6,
		SILVER = 7,
		SILVER_BURST = 8,
		TEAL = 13
	} // Type

	// value of one coin, set by Main from the item handler
	public static int ms_static_coin_value = 1;

	private static int s_next_id = 1;

	public Type _type = Type.COPPER;

	// bonus values carried by the coin (XP for a silver burst coin, ...)
	public int[] _bonuses = new int[1];

	// how many coins of ms_static_coin_value this coin is worth
	[SerializeField] private int m_value = 1;

	private int m_id = 0;

	//===========================================================
	public int ID
	{
		get { return m_id; }
	}

	//===========================================================
	public int Value
	{
		get { return m_value * ms_static_coin_value; }
	}

	//===========================================================
	// Gives the coin its run-time identifier once it is placed in play.
	//===========================================================
	public void init(bool is_from_save)
	{
		if (m_id == 0)
		{
			m_id = s_next_id;
			s_next_id++;
		}

		return;
	} // init()

	//===========================================================
	// Index of the coin type in the coin value tables.
	//===========================================================
	public int get_type_index()
	{
		return (int)_type;
	} // get_type_index()
} // Coin
