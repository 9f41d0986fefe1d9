/*
 * Game configuration set in the scene: the gift card bonus coin, the top game speed and the
 * active rollout windows. ms_instance is the one ConfigData, set in Awake. current_time is the
 * UTC time in seconds since 1970, the unit of the rollout start and end times, and
 * wait_till_active_rollout enables the menus once the first rollout window has begun.
 */
using System;
using System.Collections;
using UnityEngine;

public class ConfigData : MonoBehaviour
{
	private const float ROLLOUT_CHECK_INTERVAL_SEC = 60.0f;

	[Serializable]
	public class GiftCardBonus
	{
		public Vector3 spawn_position;
		public string coin_type_initial;
	} // GiftCardBonus

	[Serializable]
	public class Rollout
	{
		public long m_start_time;
		public long m_end_time;
	} // Rollout

	public static ConfigData ms_instance = null;

	public GiftCardBonus m_gift_card_bonus = new GiftCardBonus();
	public float m_game_speed_max = 1.0f;
	public Rollout[] m_active_rollout = new Rollout[] { new Rollout() };

	public long current_time
	{
		get { return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds; }
	}

	//==========================================================================

	private void Awake()
	{
		ConfigData.ms_instance = this;

		return;
	} // Awake()

	//==========================================================================

	public IEnumerator wait_till_active_rollout(Menus menus)
	{
		while (this.current_time < this.m_active_rollout[0].m_start_time)
		{
			yield return new WaitForSeconds(ROLLOUT_CHECK_INTERVAL_SEC);
		} // while

		menus.enabled = true;
	} // wait_till_active_rollout()
} // ConfigData
