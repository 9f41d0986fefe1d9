/*
 * The message box telling the player what a reward (a lottery bonus item, an advertiser offer)
 * gave.
 */
using UnityEngine;

// The reward message box's screen data; nothing reads it, so it keeps none of the values.
public class AdvertiserRewardMessageDialogBoxScreenData
{
	public AdvertiserRewardMessageDialogBoxScreenData(Texture icon, bool is_coin_reward, string amount_text, string message_text)
	{
		return;
	} // AdvertiserRewardMessageDialogBoxScreenData()
} // AdvertiserRewardMessageDialogBoxScreenData

public class DialogBoxAdvertiserRewardMessage : Dialog
{
} // DialogBoxAdvertiserRewardMessage
