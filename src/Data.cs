/*
 * Shared data the ad and bonus item code reach without a reference: the live data sent by the
 * server (placement ids and other strings), the debug menu's settings, and the relay for bonus
 * item purchase events. No server is reached here, so live data holds only what the game puts in
 * it, and an unknown key reads as an empty string.
 */
using System;
using System.Collections.Generic;

public static class Data
{
	/// <summary>
	/// Strings from the server by key.
	/// </summary>
	public class LiveData
	{
		public readonly Dictionary<string, string> values = new Dictionary<string, string>();

		//==========================================================================================

		public string getString(string key)
		{
			string value;
			if (this.values.TryGetValue(key, out value))
			{
				return value;
			}
			return string.Empty;
		} // getString()
	} // LiveData

	/// <summary>
	/// Switches set from the debug menu.
	/// </summary>
	public class DebugMenuSettings
	{
		public bool display_mystery_gift = false;

		//==========================================================================================

		public bool getDisplayMysteryGift()
		{
			return this.display_mystery_gift;
		} // getDisplayMysteryGift()
	} // DebugMenuSettings

	/// <summary>
	/// Relays bonus item purchase and cancellation events, by button identifier, to whoever listens.
	/// </summary>
	public class BonusItemDelegateHolder
	{
		public event Action<string> on_purchase_made_event = delegate { };
		public event Action<string> on_confirmation_cancelled_event = delegate { };

		//==========================================================================================

		public void invoke_on_confirmation_cancelled_event(string button_identifier)
		{
			this.on_confirmation_cancelled_event(button_identifier);

			return;
		} // invoke_on_confirmation_cancelled_event()
	} // BonusItemDelegateHolder

	public static readonly LiveData liveData = new LiveData();

	/// <summary>
	/// Null outside debug builds; the debug menu sets it.
	/// </summary>
	public static DebugMenuSettings debug_menu = null;

	public static readonly BonusItemDelegateHolder bonus_item_delegate_holder = new BonusItemDelegateHolder();
} // Data
