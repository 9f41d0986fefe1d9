/*
 * PrizeAttackManager.cs - the prize attack: counts the coin value and the prizes collected toward it.
 */
using UnityEngine;

public class PrizeAttackManager : MonoBehaviour
{
	public static PrizeAttackManager instance = null;

	private int m_coins_collected = 0;
	private int m_prizes_collected = 0;

	//===========================================================
	private void Awake()
	{
		instance = this;

		return;
	} // Awake()

	//===========================================================
	public void update_counter_after_collecting_coin(int coin_amount)
	{
		m_coins_collected += coin_amount;

		return;
	} // update_counter_after_collecting_coin()

	//===========================================================
	public void update_counter_after_collecting_prize()
	{
		m_prizes_collected++;

		return;
	} // update_counter_after_collecting_prize()
} // PrizeAttackManager
