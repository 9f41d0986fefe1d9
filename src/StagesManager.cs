/*
 * StagesManager.cs - holds the rewards of each stage of the machines (the multicoin bonuses and the
 * coin income caps above which they are not given) and looks them up by stage.
 */
using UnityEngine;

public class StagesManager : MonoBehaviour
{
	[System.Serializable]
	public class StagesReward
	{
		public string stage_id;
		public string stage_no;

		public int multicoin_bonus_1;
		public int multicoin_bonus_2;
		public int multicoin_bonus_3;
		public int multicoin_bonus_4;
		public int multicoin_bonus_5;

		public int multicoin_bonus_minimum_1;
		public int multicoin_bonus_minimum_2;
		public int multicoin_bonus_minimum_3;
		public int multicoin_bonus_minimum_4;
		public int multicoin_bonus_minimum_5;
	} // StagesReward

	public static StagesManager instance = null;

	[SerializeField] private StagesReward[] m_stage_rewards = new StagesReward[0];
	[SerializeField] private StagesReward m_default_stage_reward = new StagesReward();

	//===========================================================
	private void Awake()
	{
		instance = this;

		return;
	} // Awake()

	//===========================================================
	// The reward of the given stage of the given machine, else the default reward.
	//===========================================================
	public StagesReward get_stage_reward(string stage_id, string stage_no)
	{
		foreach (StagesReward stage_reward in m_stage_rewards)
		{
			if (stage_reward.stage_id == stage_id && stage_reward.stage_no == stage_no)
			{
				return stage_reward;
			}
		}

		return m_default_stage_reward;
	} // get_stage_reward()
} // StagesManager
