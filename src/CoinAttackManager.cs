/*
 * CoinAttackManager.cs - the coin attack: counts the coin value collected toward it.
 */
using UnityEngine;

public class CoinAttackManager : MonoBehaviour
{
	public static CoinAttackManager instance = null;

	private int m_coins_collected = 0;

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
} // CoinAttackManager
