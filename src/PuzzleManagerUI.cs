/*
 * Connects puzzle board events to the UI. init passes the managers to the static PuzzleBoardUI and
 * PuzzleScrollPanelUI, subscribes to each board's piece and completion events, and calls set_board
 * on each board's UI. Collected pieces are passed on through piece_collected_scrolling_event. A
 * completed board either queues the unlocked popup to open after the next screen change, or
 * unlocks the feature and pushes a popup. Completion also starts a coroutine that waits until
 * PuzzleState leaves PuzzleMenu before it tells GameState the puzzle unlocked. PuzzleState is set
 * on every screen change.
 */
using System.Collections;
using UnityEngine;
using System;
using System.Collections.Generic;

public class PuzzleManagerUI : MonoBehaviour {
    [SerializeField]
    protected GameObject m_dialog_unlocked_puzzle_spawn_with_dozer_dollars;
    
    private string m_scrolling_panel_target = "cascading_comic_panel_piece_score";
    
    private PuzzleManager m_puzzle_manager;
    private Sound m_sound;
    private DialogManager m_dialog_manager;
    private PopupManager m_popup_manager;
    private Menus m_menus;
    private static bool s_ignore_player_redirects = false;

    public static bool IgnorePlayerRedirects
    {
        set { s_ignore_player_redirects = value; }
    }

    public string ScrollingPanelTarget 
    {
        set
        {
            m_scrolling_panel_target = value;
        }
    }

    /// <summary>
    /// Starts with an empty delegate, so it can be raised without a null check even when nothing is
    /// subscribed.
    /// </summary>
    public event Action<PuzzlePiece> piece_collected_scrolling_event = delegate { };
    /// <summary>
    /// The popup to open once the screen has changed; Invalid means none is waiting.
    /// </summary>
    private ResourceManager.ResourceId m_dialog_to_open_after_screen_change = ResourceManager.ResourceId.Invalid;

    private void Awake()
    {
        validity_checks();
    }

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    private void validity_checks()
    {
    }
    
    /// <summary>
    /// The order matters: PuzzleBoardUI.init has to store the managers before set_board is called
    /// in the loop, because set_board uses the static puzzle manager.
    /// </summary>
    public void init(PuzzleManager puzzle_manager, Sound sound, DialogManager dialog_manager, Menus menus, PopupManager popup_manager)
    {
        m_puzzle_manager = puzzle_manager;
        m_sound = sound;
        m_dialog_manager = dialog_manager;
        m_popup_manager = popup_manager;
        m_menus = menus;
        PuzzleBoardUI.init(m_puzzle_manager, m_dialog_manager);

        PuzzleScrollPanelUI.init(m_puzzle_manager, this);

        // The boards tell of their pieces and of their completion; the screen changes open what waits for them
        foreach (PuzzleBoard board in m_puzzle_manager.Boards)
        {
            board.on_puzzle_piece_collected_event += puzzle_piece_collected_listener;
            board.on_puzzle_piece_created_event += on_puzzle_piece_created_listener;
            board.on_multi_puzzle_piece_created_event += on_multi_puzzle_piece_created_listener;
            // The board's rewards are not the listener's to give here: the feature's unlock gives its own prize
            board.on_board_completed_event += (string board_id) => puzzle_board_completed_listener(board_id, 0, 0, 0);
            // A second handler for the same event: after the popup logic runs, each completion
            // also starts its own coroutine that waits for the player to leave the menu.
            board.on_board_completed_event += (string board_id) => on_puzzle_system_unlocked_event_listener();
            board.PuzzleUI.set_board(board);
        }
        // A static event, so each call to init adds one more subscription.
        Menus.on_after_screen_change_event += on_after_screen_change_listener;
    }

    /// <summary>
    /// Only the board id and piece id are used. An unknown board or piece is dropped without
    /// raising anything.
    /// </summary>
    public void puzzle_piece_collected_listener(string board_id, string piece_id, int coin_reward, int xp_reward, int dozer_dollar_reward, string metrics_id)
    {
        PuzzleBoard board;
        if (m_puzzle_manager.get_puzzle_board(board_id, out board))
        {
            PuzzlePiece piece;

            if (board.get_puzzle_piece(piece_id, out piece))
            {
                piece_collected_scrolling_event(piece);
            }
        }
    }

    private void on_after_screen_change_listener(ScreenType old_screen, ScreenType new_screen, bool screen_was_forced_to_changed)
    {
        // PuzzleMenu is set only when the new screen is Puzzle. Any other screen sets None, and
        // that ends the wait loop in unlock_system_with_timer.
        GameState.instance.PuzzleState = (new_screen == ScreenType.Puzzle) ? GameState.Puzzle.PuzzleMenu : GameState.Puzzle.None;
        load_new_screen_if_available();
    }

    /// <summary>
    /// Opens the waiting popup at most once: the id is cleared as soon as the popup opens.
    /// </summary>
    public void load_new_screen_if_available()
    {
        if (m_dialog_to_open_after_screen_change != ResourceManager.ResourceId.Invalid)
        {
            m_popup_manager.activatePerfectDialog(m_dialog_to_open_after_screen_change);
            m_dialog_to_open_after_screen_change = ResourceManager.ResourceId.Invalid;
        }
    }
       
    /// <summary>
    /// The reward arguments are not read; the board's feature unlock decides what happens. If the
    /// feature can be unlocked and has a prize, the popup is queued and the medal screen opens. If
    /// it can be unlocked and is still locked with no prize, it is unlocked after the pick-puzzle
    /// session and its key is pushed as a popup. Otherwise nothing happens.
    /// </summary>
    public void puzzle_board_completed_listener(string board_id, int coin_reward, int xp_reward, int dozer_dollar_reward)
    {
        FeatureUnlockWithDozerDollars unlock_with_dollars = m_puzzle_manager.FeatureToUnlockWithDozerDollars();        

        if (unlock_with_dollars.is_unlockable() && (unlock_with_dollars.should_give_dozer_dollar_prize() || unlock_with_dollars.should_give_coin_prize()))
        {
            ScreenType screen = ScreenType.Puzzle;
            
            FeatureUnlockController unlock_controller = GameState.instance.m_feature_unlock_controller;

            string unlock_controller_key;
            bool found = unlock_with_dollars.query_key(out unlock_controller_key);
            
            // Set before the medal screen is activated. If that activation changes screens, the
            // screen-change listener finds the popup already waiting.
            m_dialog_to_open_after_screen_change = ResourceManager.ResourceId.PuzzleUnlockedPopup;
            unlock_controller.active_feature_this_session_for_this_screen_only(unlock_controller_key,
                                                    screen,
                                                    false);

            m_menus.activate_medal_screen();
            
            // If a screen switch is in progress, the screen-change listener opens the popup when
            // it finishes. If not, it opens now.
            if (GameState.instance.IsSwitchingScreens == false)
            {
                load_new_screen_if_available();
            }
        }
        else if (unlock_with_dollars.is_unlockable() && unlock_with_dollars.locked())
        {
            unlock_with_dollars.unlock_after_pick_puzzle_session();
            FeatureUnlockController unlock_controller = GameState.instance.m_feature_unlock_controller;

            if ( unlock_controller != null)
            {
                ScreenType screen = ScreenType.Puzzle;
                string popup_message;
                // The key returned by query_key is pushed as the popup message text.
                if (unlock_with_dollars.query_key(out popup_message))
                {
                    m_menus.push_popup(popup_message);
                }
            }
        }
    }

    /// <summary>
    /// Finds the created piece by board id and item id and calls load_on_evaluate on it. An unknown
    /// board or piece is ignored.
    /// </summary>
    public void on_puzzle_piece_created_listener(string board_id, string item_id, string metrics_id)
    {
        PuzzleBoard board;
        if (m_puzzle_manager.get_puzzle_board(board_id, out board))
        {
            PuzzlePiece piece;
            if (board.get_puzzle_piece(item_id, out piece))
            {
                piece.load_on_evaluate();
            }
        }
    }

    public void on_multi_puzzle_piece_created_listener(string board_id, string item_id, string metrics_id)
    {
        PuzzleBoard board;
        if (m_puzzle_manager.get_puzzle_board(board_id, out board))
        {
            // The board's single multi piece is used, whatever item_id names. A board without one
            // does nothing.
            PuzzlePiece multi_piece = board.get_multi_puzzle_piece();
            if (multi_piece != null)
            {
                multi_piece.load_on_evaluate();
            }
        }
    }

    //don't allow unlocks to happen in the puzzle menu. unlock them when the user leaves with a timer.
    private void on_puzzle_system_unlocked_event_listener()
    {
        StartCoroutine(unlock_system_with_timer());
    }

    /// <summary>
    /// Checks once per frame. It ends on the first frame PuzzleState is not PuzzleMenu, which
    /// includes the very first check when the player is already elsewhere.
    /// </summary>
    private IEnumerator unlock_system_with_timer()
    {
        while (GameState.instance.PuzzleState == GameState.Puzzle.PuzzleMenu)
        {
            yield return null;
        }

        GameState.instance.on_puzzle_unlocked();
    }

    // Quitting leaves the puzzle menu too: an unlock that waits for it is made now, and saved with the game
    private void OnApplicationQuit()
    {
        if (GameState.instance.PuzzleState == GameState.Puzzle.PuzzleMenu)
        {
            GameState.instance.on_puzzle_unlocked();
        }
    }
}
