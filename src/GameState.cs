/*
 * The state of the running game shared by the screens and dialogs: the dialog manager, the user
 * player, the feature unlock controller, screen switching and the puzzle menu state, the darkened
 * background behind the open dialog, the offerwall refresh and the in-app purchase flag. One
 * instance, reached through GameState.instance (also GameState.game), set in Awake.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Slot parameters looked up by slot name, for cross promotion.
/// </summary>
public class CrossPromoSlotUtility
{
	private readonly Dictionary<string, Dictionary<string, string>> m_slot_parameters = new Dictionary<string, Dictionary<string, string>>();

	//==========================================================================

	public Dictionary<string, string> getSlotParameter(string slot_name)
	{
		Dictionary<string, string> parameters;

		if (slot_name == null || this.m_slot_parameters.TryGetValue(slot_name, out parameters) == false)
		{
			return new Dictionary<string, string>();
		} // if

		return new Dictionary<string, string>(parameters);
	} // getSlotParameter()
} // CrossPromoSlotUtility

public class GameState : MonoBehaviour
{
	public enum Puzzle
	{
		None,
		PuzzleMenu
	} // Puzzle

	public static GameState instance { get; private set; }
	public static GameState game { get { return GameState.instance; } }

	[SerializeField] private DialogManager m_dialog_manager;
	[SerializeField] private Player m_user_player;
	[SerializeField] public FeatureUnlockController m_feature_unlock_controller;

	public OfferWallManager m_offer_wall_manager = null;
	public readonly CrossPromoSlotUtility crossPromoSlotUtility = new CrossPromoSlotUtility();

	public bool m_online_awaiting = false;
	public ScreenType next_screen = ScreenType.Invalid;
	public bool is_processing_iap_or_iap_sale_popup = false;

	private DarkenedBackground m_darkened_background = null;

	public event Action on_puzzle_unlocked_event = delegate { };

	public bool IsSwitchingScreens { get; set; }
	public Puzzle PuzzleState { get; set; }

	public PlayerSettings player_data
	{
		get { return PlayerDataManager.getSettings(); }
	}

	//==========================================================================

	private void Awake()
	{
		GameState.instance = this;
		this.PuzzleState = Puzzle.None;

		return;
	} // Awake()

	//==========================================================================

	public static DialogManager get_dialog_manager()
	{
		return GameState.instance.m_dialog_manager;
	} // get_dialog_manager()

	//==========================================================================

	public static Player user_player()
	{
		return GameState.instance.m_user_player;
	} // user_player()

	//==========================================================================

	public void on_puzzle_unlocked()
	{
		this.PuzzleState = Puzzle.None;
		this.on_puzzle_unlocked_event();

		return;
	} // on_puzzle_unlocked()

	//==========================================================================

	// Keeps the darkened background of the open dialog, shown or hidden.
	public void set_darkened_background(bool is_active, DarkenedBackground darkened_background)
	{
		if (is_active == true)
		{
			this.m_darkened_background = darkened_background;
		} // if
		else if (this.m_darkened_background == darkened_background)
		{
			this.m_darkened_background = null;
		} // else if

		darkened_background.gameObject.SetActive(is_active);

		return;
	} // set_darkened_background()

	//==========================================================================

	// Asks the offerwall for new points, then calls on_refreshed when given.
	public void refresh_offerwall(Action on_refreshed, string source)
	{
		Debug.Log("Refreshing offerwall from " + source);

		if (this.m_offer_wall_manager != null)
		{
			this.m_offer_wall_manager.start_point_query();
		} // if

		if (on_refreshed != null)
		{
			on_refreshed();
		} // if

		return;
	} // refresh_offerwall()
} // GameState
