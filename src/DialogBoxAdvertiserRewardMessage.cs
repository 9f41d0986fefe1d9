/*
 * The message box telling the player what a reward (a lottery bonus item, an advertiser offer)
 * gave.
 */
using UnityEngine;

// What the reward message box shows.
public class AdvertiserRewardMessageDialogBoxScreenData
{
	public Texture icon;
	public bool is_coin_reward;
	public string amount_text;
	public string message_text;

	//==========================================================================
	public AdvertiserRewardMessageDialogBoxScreenData(Texture icon, bool is_coin_reward, string amount_text, string message_text)
	{
		this.icon = icon;
		this.is_coin_reward = is_coin_reward;
		this.amount_text = amount_text;
		this.message_text = message_text;

		return;
	} // AdvertiserRewardMessageDialogBoxScreenData()
} // AdvertiserRewardMessageDialogBoxScreenData

public class DialogBoxAdvertiserRewardMessage : Dialog
{
} // DialogBoxAdvertiserRewardMessage
