/*
 * ItemSaveable.cs - the saved part of a board item other than a coin (a puzzle piece, a trinket, a bonus
 * item): its type, id and place are saved by its ItemCollectable, so it keeps nothing of its own; it marks
 * the item as one the item storage makes again from the save.
 */
using UnityEngine;

public class ItemSaveable : Saveable
{
	//===========================================================
	// Nothing beyond what the item collectable saves.
	//===========================================================
	public override void save_instance_data(int identifier)
	{
		return;
	} // save_instance_data()

	//===========================================================
	// Nothing beyond what the item collectable loads.
	//===========================================================
	public override void load_instance_data(int identifier)
	{
		return;
	} // load_instance_data()
} // ItemSaveable
