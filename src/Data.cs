/*
 * Shared data the ad and bonus item code reach without a reference: the live data sent by the
 * server (placement ids and other strings), the debug menu's settings, and the relay for bonus
 * item purchase events. No server is reached here, so live data holds its offline defaults (a
 * placement named after each key the code reads) and what the game puts in it; an unknown key reads
 * as an empty string.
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
		public readonly Dictionary<string, string> values = new Dictionary<string, string>()
		{
			{ "PH_GAME_START", "game_start" },
			{ "PH_NEW_SESSION", "new_session" },
			{ "PH_QUIT_GAME", "quit_game" },
			{ "PH_OUT_OF_COINS_IOS", "out_of_coins" },
			{ "PH_MORE_GAMES_MAIN_LEFT_SIDE", "more_games_main_left_side" },
			{ "PH_MORE_GAMES_MAIN_RIGHT_SIDE", "more_games_main_right_side" },
			{ "PH_MORE_GAMES_MAIN_MENU", "more_games_main_menu" },
			{ "PH_MORE_GAMES_EXIT", "more_games_exit" },
		};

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
	/// Bonus item events by button identifier; only invoke_on_confirmation_cancelled_event raises one.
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
	/// Nothing sets it, so it stays null.
	/// </summary>
	public static DebugMenuSettings debug_menu = null;

	public static readonly BonusItemDelegateHolder bonus_item_delegate_holder = new BonusItemDelegateHolder();
} // Data
