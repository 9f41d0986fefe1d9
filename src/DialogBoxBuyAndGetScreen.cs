/*
 * The confirmation screen of a bonus item: what the screen data shows, and the confirm and cancel
 * buttons that call its purchase and cancel actions.
 */
using System;
using UnityEngine;

// What the bonus-item confirmation screen shows and calls.
public class BonusItemConfirmationScreenData
{
	public BonusItemConfirmationInfo info;
	public Action on_confirmed;
	public string button_identifier;
	public Action<string> on_cancelled;
	public string[] award_list = new string[0];

	//==========================================================================
	public BonusItemConfirmationScreenData(BonusItemConfirmationInfo info, Action on_confirmed, string button_identifier, Action<string> on_cancelled)
	{
		this.info = info;
		this.on_confirmed = on_confirmed;
		this.button_identifier = button_identifier;
		this.on_cancelled = on_cancelled;

		return;
	} // BonusItemConfirmationScreenData()
} // BonusItemConfirmationScreenData

public class DialogBoxBuyAndGetScreen : Dialog
{
	[SerializeField] private UILabel m_header_label;

	//==========================================================================
	// Shows the header of the item's confirmation.
	private void Start()
	{
		BonusItemConfirmationScreenData screen_data = (BonusItemConfirmationScreenData)ScreenData;
		m_header_label.text = screen_data.info.header_text;

		return;
	} // Start()

	//==========================================================================
	// The confirm button: buys the item and closes.
	public void confirm()
	{
		BonusItemConfirmationScreenData screen_data = (BonusItemConfirmationScreenData)ScreenData;
		screen_data.on_confirmed();
		close();

		return;
	} // confirm()

	//==========================================================================
	// The cancel button: reports the cancel for the button and closes.
	public void cancel()
	{
		BonusItemConfirmationScreenData screen_data = (BonusItemConfirmationScreenData)ScreenData;
		screen_data.on_cancelled(screen_data.button_identifier);
		close();

		return;
	} // cancel()
} // DialogBoxBuyAndGetScreen
