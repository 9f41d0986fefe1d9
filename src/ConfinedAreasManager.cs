/*
 * ConfinedAreasManager.cs - the confined area (part of the board) the player is playing in, with
 * the key its coins, prizes and collectibles are saved under.
 */
using UnityEngine;

public class ConfinedAreasManager : MonoBehaviour
{
	[System.Serializable]
	public class ConfinedArea
	{
		public string _coins_prizes_collectibles_save_key = CoinsPrizesCollectiblesData.bundle_key;
	} // ConfinedArea

	public static ConfinedAreasManager instance = null;

	[SerializeField] private ConfinedArea m_current_confined_area = new ConfinedArea();

	//===========================================================
	private void Awake()
	{
		instance = this;

		return;
	} // Awake()

	//===========================================================
	public ConfinedArea current_confined_area
	{
		get { return m_current_confined_area; }
	}
} // ConfinedAreasManager
