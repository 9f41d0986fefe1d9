/*
 * Controls the game's screen changes, the quit flow and the message popups. set_screen only
 * records a requested screen. LateUpdate then applies it: it raises the before-change event,
 * writes CurrentScreen into an EZData property for bound UI, resets the camera, and raises the
 * after-change event. The buttons open shops and screens or close all dialogs through a dialog
 * manager that is static, so every instance shares the one given to init. user_is_quitting starts
 * a coroutine that waits while a quit is pending. Message popups wait in a queue and are shown one
 * at a time as the popup closes.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using UnityEngine;

public partial class Menus : MonoBehaviour
{
	private const float QUITTING_TIMEOUT_INTERVAL = 1f;
	private const int NUM_QUITTING_TIMEOUT_CHECKS = 5;
	private const int PUZZLE_SCREEN_BACK_RENDER_QUEUE = 9000;
	private const int PRIZE_SCREEN_BACK_RENDER_QUEUE = 9000;

	private const string PUZZLE_SCREEN_NAME = "PuzzleCarnivalScrollBase";

	/// <summary>
	/// quitting_timeout waits at most this many seconds of level time before it acts on a pending
	/// quit.
	/// </summary>
	private const float MIN_TIME_SPAN_IN_SECONDS_TO_CANCEL_QUIT = 20f;

	[SerializeField] private GameObject m_puzzle_screen_locked_dialog;
	[SerializeField] private GameObject m_medal_screen;
	[SerializeField] private GameObject m_message_popup;
	[SerializeField] private UILabel m_message_popup_label;

	/// <summary>
	/// Queued localization keys. Only one popup is visible at a time, and the others wait here in
	/// order.
	/// </summary>
	private Queue<string> m_popup_messages = new Queue<string>();

	private PuzzleManager m_puzzle_manager;

	/// <summary>
	/// Static, so set_screen_delayed and every Menus instance use the dialog manager from the most
	/// recent init.
	/// </summary>
	private static DialogManager s_dialog_manager;
	private FlurryWrapper m_flurry_wrapper;

	/// <summary>
	/// Set while a quitting coroutine is running. A second coroutine started during that time ends
	/// at once.
	/// </summary>
	private bool m_quitting_timer_running = false;
	private GameSpeed m_game_speed;

	private static ScreenType s_dozer_shop_return_screen = default(ScreenType);

	/// <summary>
	/// The empty starting delegate means these events can be invoked without a null check, even
	/// after every subscriber has left.
	/// </summary>
	private static System.Action<ScreenType, ScreenType, bool> s_on_before_screen_change_event =
		delegate(ScreenType screen_before_change, ScreenType screen_after_change, bool is_forced_transition) {};

	public static event System.Action<ScreenType, ScreenType, bool> on_before_screen_change_event
	{
		add
		{
			lock (typeof(Menus))
			{
				Menus.s_on_before_screen_change_event += value;
			}
		}
		remove
		{
			lock (typeof(Menus))
			{
				Menus.s_on_before_screen_change_event -= value;
			}
		}
	}

	private static System.Action<ScreenType, ScreenType, bool> s_on_after_screen_change_event =
		delegate(ScreenType screen_before_change, ScreenType screen_after_change, bool is_forced_transition) {};

	public static event System.Action<ScreenType, ScreenType, bool> on_after_screen_change_event
	{
		add
		{
			lock (typeof(Menus))
			{
				Menus.s_on_after_screen_change_event += value;
			}
		}
		remove
		{
			lock (typeof(Menus))
			{
				Menus.s_on_after_screen_change_event -= value;
			}
		}
	}

	private static System.Action s_on_puzzle_and_prizes_back_button_clicked_event = delegate() {};

	public static event System.Action on_puzzle_and_prizes_back_button_clicked_event
	{
		add
		{
			lock (typeof(Menus))
			{
				Menus.s_on_puzzle_and_prizes_back_button_clicked_event += value;
			}
		}
		remove
		{
			lock (typeof(Menus))
			{
				Menus.s_on_puzzle_and_prizes_back_button_clicked_event -= value;
			}
		}
	}

	/// <summary>
	/// Set to true by user_is_quitting. quitting_timeout keeps waiting only while this stays true.
	/// </summary>
	public static bool QuitOnInterstitial
	{
		get;
		private set;
	}

	public static System.DateTime QuitTime
	{
		get;
		private set;
	}

	/// <summary>
	/// True only between a set_screen that asked for a screen different from the current one and
	/// the LateUpdate that applies it.
	/// </summary>
	private static bool s_should_update_screen = false;

	/// <summary>
	/// The screen is stored as an int inside an EZData property, which bound UI can observe. It is
	/// cast back to ScreenType when read.
	/// </summary>
	public static ScreenType CurrentScreen
	{
		get { return (ScreenType)Menus._privateCurrentScreenIntProperty.GetValue(); }
		private set { Menus._privateCurrentScreenIntProperty.SetValue((int)value); }
	}

	public bool DarkShade
	{
		get { return this._privateDarkShadeProperty.GetValue(); }
		private set { this._privateDarkShadeProperty.SetValue(value); }
	}

	/// <summary>
	/// The screen and forced flag of the pending request. Each set_screen call overwrites them.
	/// </summary>
	private static ScreenType s_next_screen_type;

	private static readonly EZData.Property<int> _privateCurrentScreenIntProperty = new EZData.Property<int>();

	private static bool s_next_screen_was_forced_to_changed = false;
	private readonly EZData.Property<bool> _privateDarkShadeProperty = new EZData.Property<bool>();

	[System.Diagnostics.Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
		if (m_puzzle_screen_locked_dialog == null) { Debug.LogError("Error: Puzzle screen locked dialog was null"); }
		return;
	} // validity_checks


	private void Awake()
	{
		return;
	} // Awake()

	public void init(FlurryWrapper flurry_wrapper, PuzzleManager puzzle_manager, DialogManager dialog_manager, GameSpeed game_speed)
	{
		this.m_flurry_wrapper = flurry_wrapper;
		this.m_puzzle_manager = puzzle_manager;
		Menus.s_dialog_manager = dialog_manager;
		this.m_game_speed = game_speed;

		return;
	} // init()

	public void on_dozer_dollar_shop_back_button_click()
	{
		this.close_all_and_return_to_main_screen();

		return;
	} // on_dozer_dollar_shop_back_button_click

	private void back_out_dialogs_to_main()
	{
		Menus.s_dialog_manager.close_all_dialogs();

		return;
	} // back_out_dialogs_to_main()

	private void back_out_dialogs_to_menu()
	{
		Menus.s_dialog_manager.close_all_dialogs();

		return;
	} // back_out_dialogs_to_menu()

	public void hardware_menu_button()
	{
		this.try_to_open_puzzle_screen();

		return;
	} // hardware_menu_button()

	private void on_user_avoided_quit_interstitial()
	{
		// The blocking collider's background and collider sprites are moved 2 and 1 units back on
		// z from where they were, then shown. The camera then clears to black before the app
		// quits.
		tk2dBaseSprite y_no_background = NGUIBlockingCollider.Instance.Background;
		tk2dBaseSprite y_no_collider = NGUIBlockingCollider.Instance.Collider;
		float y_no_background_z_zero = y_no_background.transform.localPosition.z;
		float y_no_collider_z_zero = y_no_collider.transform.localPosition.z;

		// Ensure closeness to face of the camera, but not clipped by it.
		y_no_background.transform.localPosition = new Vector3(y_no_background.transform.localPosition.x, y_no_background.transform.localPosition.y, y_no_background_z_zero - 2);
		y_no_collider.transform.localPosition = new Vector3(y_no_collider.transform.localPosition.x, y_no_collider.transform.localPosition.y, y_no_collider_z_zero - 1);

		y_no_background.gameObject.SetActive(true);
		y_no_collider.gameObject.SetActive(true);

		Camera.main.clearFlags = CameraClearFlags.Color;
		Camera.main.backgroundColor = Color.black;

		Application.Quit();

		return;
	} // on_user_avoided_quit_interstitial()

	public void user_is_quitting()
	{
		// The pending-quit flag is set and the quit interstitial metric recorded before the
		// timeout coroutine starts.
		Menus.QuitOnInterstitial = true;
        QuitMetricsEvent.user_quit_interstitial();
        base.StartCoroutine(this.quitting_timeout());

		return;
	} // user_is_quitting()

	public void puzzle_and_prizes_back_button()
	{
		// Fixes a bug in 0.136.3 where custom cursor doesn't update if the back button on puzzle screen/item screen were pressed too
		if (MouseCursorSprite.is_cursor_visible() == false)
		{
			// When the custom cursor is hidden, it is reset to its start position and shown again.
			MouseCursorSprite.reset_cursor_position();
			MouseCursorSprite.show_cursor();
		} // if

		// Listeners are told that the puzzle or prizes back button was pressed. The empty starting
		// delegate means this works without subscribers.
		Menus.s_on_puzzle_and_prizes_back_button_clicked_event();

		return;
	} // puzzle_and_prizes_back_button()

	public void force_open_prizes_screen()
	{
		this.open_prizes_screen_internal(true);

		return;
	} // force_open_prizes_screen()

	public void open_prizes_screen()
	{
		this.open_prizes_screen_internal(false);

		return;
	} // open_prizes_screen()

	public void open_puzzles_screen()
	{
		closeAllMenus();
		// The screen does not change here. The request is applied in this component's next
		// LateUpdate.
		Menus.set_screen(ScreenType.Puzzle, false);

		return ;
	} // open_puzzle_screen

	private void open_prizes_screen_internal(bool forced_screen_change)
	{
        // The forced flag is not used. Both callers show the item entry screen and the collection
        // manager dialog.
        folder_screen<ItemEntryScreenUI>.get_instance().show();
		Menus.s_dialog_manager.show(PromptTypes.COLLECTION_MANAGER);

		return;
	} // open_prizes_screen_internal()

	public void try_to_open_puzzle_screen()
	{
		// While the puzzle is locked, the locked indicator appears at the locked dialog's position
		// and stays. Once unlocked, the puzzle screen opens.
		if (this.m_puzzle_manager.Unlocked == false)
		{
			LockedUnlockableIndicator.activate(this.m_puzzle_screen_locked_dialog.transform.position, this.m_puzzle_screen_locked_dialog, LockedUnlockableIndicator.ActivationTime.Stay);
		} // if
		else
		{
			this.open_puzzles_screen();
		} // if-else

		return;
	} // try_to_open_puzzle_screen()

	public static void set_screen(ScreenType new_screen, bool screen_was_forced_to_changed)
	{
		// A request for the screen already showing clears the flag. Requests within one frame
		// overwrite each other: Puzzle then Main applies only Main, and Puzzle then the current
		// screen applies nothing.
		Menus.s_should_update_screen = new_screen != Menus.CurrentScreen;
		Menus.s_next_screen_type = new_screen;
		Menus.s_next_screen_was_forced_to_changed = screen_was_forced_to_changed;
		return;
	} // set_screen()

	private void LateUpdate()
	{
		// Screen changes happen once per frame, after every Update, so handlers see a stable
		// screen for the whole frame.
		if (Menus.s_should_update_screen == true)
		{
			Menus.set_screen_delayed(Menus.s_next_screen_type, Menus.s_next_screen_was_forced_to_changed);
		} // if
	} // LateUpdate()

	// Do not call this function outside of LateUpdate.
	private static void set_screen_delayed(ScreenType new_screen, bool screen_was_forced_to_changed)
	{
		// Reaching this point without a pending request only logs an error. Nothing changes.
		if (Menus.s_should_update_screen == false)
		{
			// This function runs in the LateUpdate function, and is called
			// if set_screen sets the bool to true
			Debug.LogError("Menus.set_screen_delayed() was called when was_screen_changed was false! Cannot use for updating the screen.");
			return;
		} // if

		// Before-change listeners still see the old screen as CurrentScreen.
		Menus.s_on_before_screen_change_event(CurrentScreen, new_screen, screen_was_forced_to_changed);

		ScreenType previous_screen = CurrentScreen;
		CurrentScreen = new_screen;

		// The flag is cleared before the after-change event, so a set_screen from a listener is
		// kept for the next LateUpdate.
		s_should_update_screen = false;

		// Every screen change puts back the skybox and the blue background, undoing the black
		// screen the quit path sets.
		Camera.main.clearFlags = CameraClearFlags.Skybox;
		Camera.main.backgroundColor = new Color32(49,77,121,0);

		Menus.s_on_after_screen_change_event(previous_screen, new_screen, screen_was_forced_to_changed);

		return ;
	} // set_screen_delayed()

	private IEnumerator quitting_timeout()
	{
		// A coroutine started while another is running ends without doing anything.
		if (this.m_quitting_timer_running == false)
		{
			this.m_quitting_timer_running = true;
			// Time.timeSinceLevelLoad is measured in level time, so the 20-second wait counts from
			// this moment of the level.
			float quit_request_time = Time.timeSinceLevelLoad;

			// The coroutine waits frame by frame until 20 seconds have passed or
			// QuitOnInterstitial becomes false.
			while (Time.timeSinceLevelLoad - quit_request_time < MIN_TIME_SPAN_IN_SECONDS_TO_CANCEL_QUIT && Menus.QuitOnInterstitial)
			{
				yield return null;
			} // while

			// If the running flag is still set, the limbo download flag is cleared and the menu
			// dialog is forced on. If not, the blocking sprites are shown, the screen turns black
			// and the app quits.
			if (this.m_quitting_timer_running == true)
			{
				DialogSprites.ms_ready_to_download_limbo = false;
				Menus.s_dialog_manager.force_display_dialog_for_menu();
			} // if
			else
			{
				NGUIBlockingCollider.Instance.Background.gameObject.SetActive(true);
				NGUIBlockingCollider.Instance.Collider.gameObject.SetActive(true);

				Camera.main.clearFlags = CameraClearFlags.Color;
				Camera.main.backgroundColor = Color.black;
				Application.Quit();
			} // else

			// Clearing the flag lets a later quit request start a new wait.
			this.m_quitting_timer_running = false;
		} // if

		yield break;
	} // quitting_timeout()

	public void coin_shop_button_pressed()
	{
		// The analytics sampler is looked up in the scene on every press, both for the first-visit
		// tracking and for the gameplay metric.
		AnalyticsSamplerCoinDozer analytics_sampler =
			GameObject.FindObjectOfType<AnalyticsSamplerCoinDozer>();

		AnalyticsHelperCoinDozer.track_shop_first_visit(CoinShopScreenUI.SHOP_TYPES.COIN.ToString(),
														analytics_sampler);

		MetricEventBuilder metric_event_builder = new MetricEventBuilder(
			MetricEvent.gameplay);

		// The gameplay event carries the limbo artwork as its second subtype.
		metric_event_builder.set_parameter(MetricParam.subtype_2, ConfigLimbo.limbo_artwork);

		analytics_sampler.Metrics.func_record_event(metric_event_builder);

		folder_screen<CoinShopScreenUI>.get_instance().show();

		return;
	} // coin_shop_button_pressed()

	public void dozer_dollar_shop_button_pressed()
	{
		DozerDollarShopScreenUI.get_instance().show();

		return;
	} // dozer_dollar_shop_button_pressed()

	public void free_coins_button_pressed()
	{
		folder_screen<OfferWallScreenUI>.get_instance().show();

		return;
	} // free_coins_button_pressed()

	public void more_games_left_side_button_pressed_receiver()
	{
		// Do nothing
		return;
	} // more_games_left_side_button_pressed_receiver()

	public void more_games_right_side_button_pressed_receiver()
	{
		// Do nothing
		return;
	} // more_games_right_side_button_pressed_receiver()

	public void prizes_button_pressed()
	{
		this.open_prizes_screen();

		return;
	} // prizes_button_pressed

	public void bonus_items_button_pressed()
	{
		// NGUI input processing is turned off before the bonus item screen shows.
		NGUIInputManager.Instance.CanProcessInput = false;

		BonusItemScreenUI.Show();

		return;
	} // bonus_items_button_pressed()

	public void menu_button_pressed()
	{
		this.back_out_dialogs_to_menu();

		Sound sound_script = GameObject.FindObjectOfType<Sound>();
		sound_script.play_button_sfx();

		// The menu screen is requested after all dialogs are closed and the button sound has
		// played.
		Menus.set_screen(ScreenType.Menu, false);

		return;
	} // menu_button_pressed()

	private void on_application_resume_listener(bool start_new_session)
	{
		return;
	} // on_application_resume_listener()

	// Shows the medal screen of a completed puzzle board.
	public void activate_medal_screen()
	{
		this.m_medal_screen.SetActive(true);

		return;
	} // activate_medal_screen()

	// Queues a message popup; the messages are shown one after the other.
	public void push_popup(string message)
	{
		// The message is queued first and shown at once if no popup is up. Otherwise Update shows
		// it later.
		this.m_popup_messages.Enqueue(message);
		this.show_next_popup_message();

		return;
	} // push_popup()

	private void Update()
	{
		// Polling every frame brings up the next queued message as soon as the popup object is
		// deactivated.
		this.show_next_popup_message();

		return;
	} // Update()

	private void show_next_popup_message()
	{
		// Nothing happens while the popup is active or the queue is empty.
		if (this.m_message_popup.activeSelf || this.m_popup_messages.Count == 0)
		{
			return;
		} // if

		// Each queued string is used as a localization key, not as display text.
		this.m_message_popup_label.text = Localization.Get(this.m_popup_messages.Dequeue());
		this.m_message_popup.SetActive(true);

		return;
	} // show_next_popup_message()

	// Closes every menu dialog that is open.
	private void closeAllMenus()
	{
		Menus.s_dialog_manager.close_all_dialogs();

		return;
	} // closeAllMenus()

	public void close_all_and_return_to_main_screen()
	{
		// Close menu.
		closeAllMenus();

		// Leaving the puzzle, leaderboard or prize screen marks the matching tutorial step as
		// finished. Other screens mark nothing.
		switch (Menus.CurrentScreen)
		{
		case ScreenType.Puzzle: TutorialSteps.set_current_question_finished(TutorialSteps.LimbotialSteps.PUZZLE_SCREEN_OPENED); break;
		case ScreenType.LEADERBOARD: TutorialSteps.set_current_question_finished(TutorialSteps.LimbotialSteps.LEADERBOARD_SCREEN_OPENED); break;
		case ScreenType.Prize: TutorialSteps.set_current_question_finished(TutorialSteps.LimbotialSteps.PRIZE_SCREEN_OPENED); break;
		} // switch

		this.back_out_dialogs_to_main();
		// The return to the main screen happens at the next LateUpdate, and only if main is not
		// already showing.
		Menus.set_screen(ScreenType.Main, false);

		return;
	} // close_all_and_return_to_main_screen()
} // public class Menus : MonoBehaviour
