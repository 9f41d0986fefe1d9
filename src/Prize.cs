/*
 * Prize.cs - a prize (trinket or watch) pushed on the board: the prize line it belongs to, its index
 * in that line and the sound of its bounce; with the names of the prize lines and their metrics ids.
 * PrizeId holds the collections dialog that is open.
 */
using UnityEngine;

public class Prize : MonoBehaviour
{
	public const string WATCHES = "Watches";
	public const string TRINKET_GEMS = "Gems";
	public const string TRINKET_HEARTS = "Hearts";
	public const string TRINKET_YOYOS = "Yoyos";
	public const string TRINKET_FISH = "Fish";
	public const string TRINKET_DOGS = "Dogs";
	public const string TRINKET_UMBRELLAS = "Umbrellas";
	public const string TRINKET_BEARS = "Bears";
	public const string TRINKET_DICE = "Dice";
	public const string TRINKET_WHISTLES = "Whistles";
	public const string TRINKET_SUNGLASSES = "Sunglasses";
	public const string TRINKET_CARS = "Cars";

	// metrics id of each prize group, by group id
	public static string[] MetricsPrizeId =
	{
		WATCHES, TRINKET_GEMS, TRINKET_HEARTS, TRINKET_YOYOS, TRINKET_FISH, TRINKET_DOGS,
		TRINKET_UMBRELLAS, TRINKET_BEARS, TRINKET_DICE, TRINKET_WHISTLES, TRINKET_SUNGLASSES, TRINKET_CARS
	};

	public string m_prize_line_type;
	public int m_item_index;
	public AudioClip PREFAB_COIN_BOUNCE_SFX;
} // Prize

//===========================================================
public static class PrizeId
{
	// the collections dialog while it is shown
	public static CollectionsManagerDialog s_static_dialog = null;
} // PrizeId
