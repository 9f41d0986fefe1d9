using UnityEngine;

[System.Serializable]
public class BonusItemConfirmationInfo
{
	public ResourceManager.ResourceId button_id;
	public string                     header_text;
	public string                     secondary_header_text;
	public int                        amount_in_cents;
	public bool                       prev_purchase_state;
	public bool                       buy_and_get_offer;
}

// The confirmation information of a lottery bonus item: bought at once, with the reward message.
[System.Serializable]
public class BonusItemConfirmationInfoLottery : BonusItemConfirmationInfo
{
}
