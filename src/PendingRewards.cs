/*
 * Rewards (coins, prizes) earned by the player and not yet handed out. add_reward() queues one.
 */
using System.Collections.Generic;
using UnityEngine;

public static class PendingRewards
{
	public enum RewardType
	{
		COIN,
		PRIZE
	} // RewardType

	public class Reward
	{
		public Reward(RewardType reward_type, Vector3 reward_position)
		{
			return;
		} // Reward()
	} // Reward

	private static readonly List<Reward> s_rewards = new List<Reward>();

	//==========================================================================

	public static void add_reward(Reward reward)
	{
		PendingRewards.s_rewards.Add(reward);

		return;
	} // add_reward()
} // PendingRewards
