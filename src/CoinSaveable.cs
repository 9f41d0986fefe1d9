/*
 * CoinSaveable.cs - the saved part of a coin on the board: the coin's type is saved with the items on
 * the field, and a coin made again from the save is placed in play as one that comes from the save.
 */
using UnityEngine;

public class CoinSaveable : Saveable
{
	private const string TYPE_SAVE_KEY_SUFFIX = ".type";

	[SerializeField] private string m_instance_data_save_key = GameSaveKeys.Application;

	//===========================================================
	// Saves the type of the coin beside it under the item's index on the field.
	//===========================================================
	public override void save_instance_data(int identifier)
	{
		Coin coin = GetComponent<Coin>();
		SaveLoad.save_int((int)coin._type, m_instance_data_save_key, name, identifier + TYPE_SAVE_KEY_SUFFIX);

		return;
	} // save_instance_data()

	//===========================================================
	// Gives the coin beside it its saved type and places it in play from the save.
	//===========================================================
	public override void load_instance_data(int identifier)
	{
		Coin coin = GetComponent<Coin>();
		coin._type = (Coin.Type)SaveLoad.load_int(m_instance_data_save_key, name, identifier + TYPE_SAVE_KEY_SUFFIX, (int)coin._type);
		coin.init(true);

		return;
	} // load_instance_data()
} // CoinSaveable
