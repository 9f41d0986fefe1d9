using UnityEngine;

[System.Serializable]
public class BonusItemConfirmationInfo
{
	public ResourceManager.ResourceId button_id;
	public string                     header_text;
	public string                     secondary_header_text;
}
