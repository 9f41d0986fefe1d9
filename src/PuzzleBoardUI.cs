/*
 * Connects one puzzle board to its on-screen panel and to the dialogs opened from it. Awake builds
 * the reward values and the callback and named-value registries. The dialog system reaches those
 * registries through the forwarding interface members. set_board then keeps one value per piece,
 * holding 1 if the piece is collected and 0 if not, and one lock flag per sub board, and keeps
 * both current through board and feature-lock events. Click listeners open a piece dialog, switch
 * to a sub board, or open a dozer-dollar dialog. The static init must run before set_board or any
 * click, because those use the static puzzle and dialog managers.
 */
using System.Collections.Generic;
using UnityEngine;
using EZData;

public class PuzzleBoardUI : MonoBehaviour, IDialogCallbacks, ICallbackRegistry, INamedValueRegistry
{
    [SerializeField]
    protected string m_board_name;

    [SerializeField]
    protected GameObject m_dialog_locked_puzzle_unlocked_by_dozer_dollars;

    [SerializeField]
    protected GameObject m_dialog_locked_puzzle_unlocked_by_dozer_dollars_no_reward;

    [SerializeField]
    protected GameObject m_dialog_locked_puzzle_unlocked_by_completion;

    [SerializeField]
    protected GameObject m_dialog_unlocked_puzzle_spawn_with_dozer_dollars;

    [SerializeField]
    protected GameObject m_dialog_piece_collected;

    [SerializeField]
    protected GameObject m_dialog_piece_uncollected;

    [SerializeField]
    protected GameObject m_dialog_multi_piece_collected;

    [SerializeField]
    protected GameObject m_dialog_multi_piece_uncollected;   
    
    /// <summary>
    /// Parallel to m_sub_board_resource_ids: sub_puzzle_clicked_listener reads both arrays at the
    /// same index, so the resource array must be at least as long as this one. Its length also sets
    /// how many lock flags set_board creates.
    /// </summary>
    [SerializeField]
    protected string[] m_sub_board_identifiers;
    [SerializeField]
    protected ResourceManager.ResourceId[] m_sub_board_resource_ids;

    /// <summary>
    /// Shared by every PuzzleBoardUI and set only by init.
    /// </summary>
    private static PuzzleManager s_puzzle_manager;

    private PuzzleBoard m_board;
    
    private SmartValue<string> m_board_name_value;
    private SmartValue<int> m_board_reward_coins;
    private SmartValue<int> m_board_reward_dozer_dollars;
    private SmartValue<int> m_board_reward_xp;

    private int[] m_max_collected_pieces;
    private SmartValue<int>[] m_num_collected_pieces;
    private SmartValue<string>[] m_piece_names;
    private ResourceManager.ResourceId[] m_piece_item_resource_ids;
    private Texture[] m_piece_collected_icon_texture; 
    private Texture[] m_piece_uncollected_icon_texture; 

    private SmartValue<bool>[] m_puzzle_locked;
    private SmartValue<bool>[] m_piece_is_collected; //slightly different from "is_collected" because that does not account for heavy pieces, which may be collected but not rewarded.

    private static DialogManager s_dialog_manager = null;

    /// <summary>
    /// Created in Awake; every IDialogCallbacks and ICallbackRegistry member forwards to it, so
    /// those members need Awake to have run first.
    /// </summary>
    private CallbackRegistry m_callbacks;
    void IDialogCallbacks.on_create()   {   m_callbacks.on_create();    }
    void     ICallbackRegistry.register_callback(string name, CallbackRegistryDelegate callback) { m_callbacks.register_callback(name, callback); }
    bool     ICallbackRegistry.call(string name, int index, GameObject game_object) { return m_callbacks.call(name, index, game_object); }

    /// <summary>
    /// Also created in Awake. It holds the "holder" value that the static dialog openers set, and
    /// the fields registered in set_board.
    /// </summary>
    private NamedValueRegistry m_named_values;
    void INamedValueRegistry.register_value(string name, NamedValue value_in) { m_named_values.register_value(name, value_in); }
    NamedValue INamedValueRegistry.get_named_value(string name) { return m_named_values.get_named_value(name); }
    T INamedValueRegistry.get_named_value<T>(string name) { return m_named_values.get_named_value<T>(name); }

    void IDialogCallbacks.on_disable()  {   m_callbacks.on_disable();   }
    void IDialogCallbacks.on_parameters(Dictionary<DialogParamType, object> param_list) { m_callbacks.on_parameters(param_list); }
    void IDialogCallbacks.on_enable()   {   m_callbacks.on_enable();    }
    void IDialogCallbacks.on_destroy()  {   m_callbacks.on_destroy();   }
    void IDialogCallbacks.on_showing()  {   m_callbacks.on_showing();   }
    void IDialogCallbacks.on_shown()    {   m_callbacks.on_shown();     }
    void IDialogCallbacks.on_covering() {   m_callbacks.on_covering();  }
    void IDialogCallbacks.on_covered()  {   m_callbacks.on_covered();   }
    void IDialogCallbacks.on_uncovering(){  m_callbacks.on_uncovering();}
    void IDialogCallbacks.on_uncovered(){   m_callbacks.on_uncovered(); }
    void IDialogCallbacks.on_hiding()   {   m_callbacks.on_hiding();    }
    void IDialogCallbacks.on_hidden()   {   m_callbacks.on_hidden();    }

    /// <summary>
    /// Stores the managers for all board UIs at once. PuzzleManagerUI.init calls this before it
    /// calls set_board on any board.
    /// </summary>
    public static void init(PuzzleManager puzzle_manager, DialogManager dialog_manager)
    {
        s_puzzle_manager = puzzle_manager;
        s_dialog_manager = dialog_manager;
    }

    private void Awake()
    {
        // The board name value gets no name. Each reward value is named by the board name plus a
        // suffix, so a board named "alpha" gets "alpha_reward_coins", "alpha_reward_dozer_dollars"
        // and "alpha_reward_xp", all starting at 0.
        m_board_name_value = new SmartValue<string>(default_value: m_board_name);
        m_board_reward_coins = new SmartValue<int>(m_board_name + "_reward_coins", 0);
        m_board_reward_dozer_dollars = new SmartValue<int>(m_board_name + "_reward_dozer_dollars", 0);
        m_board_reward_xp = new SmartValue<int>(m_board_name + "_reward_xp", 0);

        m_callbacks = new CallbackRegistry(this, CallbackRegistry.NameCreationRules.CALLBACK_NAMING_CONVENTION_DEFAULT);
        m_named_values = new NamedValueRegistry(this);
        // Starts at 0. open_dozer_dollar_unlocked_board_dialog and
        // open_dozer_dollar_locked_board_dialog look it up by this exact name, and on whichever
        // board's UI they act on they set it to 1 when a dozer dollar prize exists.
        m_named_values.register_value("holder", new SmartValue<int>("holder", 0));
        // The Conditional attribute removes this call from builds that don't define UNITY_EDITOR.
        validity_checks();
    }

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    private void validity_checks()
    {
    }

    // The board this UI shows: the number collected of each of its pieces, as the board collects them
    public void set_board(PuzzleBoard board)
    {
        m_board = board;
        // One value per piece, in the same order as board.Pieces, so index i always refers to the
        // same piece here and in the collected-event handler below.
        m_num_collected_pieces = new SmartValue<int>[board.Pieces.Length];
        for (int i = 0; i < m_num_collected_pieces.Length; ++i)
        {
            m_num_collected_pieces[i] = new SmartValue<int>(board.Pieces[i].IsCollected ? 1 : 0);
        }
        // The lock of each sub board, as its feature lock changes
        m_puzzle_locked = new SmartValue<bool>[m_sub_board_identifiers.Length];
        for (int i = 0; i < m_puzzle_locked.Length; ++i)
        {
            PuzzleBoard sub_board;
            s_puzzle_manager.get_puzzle_board(m_sub_board_identifiers[i], out sub_board);
            // The chained assignment stores the flag in the array and in a local. Each loop pass
            // has its own local, so each lambda below updates only its own sub board's flag.
            // Locked is the reverse of IsUnlocked.
            SmartValue<bool> sub_board_locked = m_puzzle_locked[i] = new SmartValue<bool>(sub_board.IsUnlocked == false);
            // Later lock changes overwrite the flag. Here true means locked, the same sense as the
            // starting value.
            sub_board.GetComponent<FeatureLock>().on_feature_lock_change_event += (bool is_locked) => sub_board_locked.Value = is_locked;
        }
        // Registers this object's fields under the field naming rule. It runs after the arrays
        // above are built.
        m_named_values.register_value(this, NamedValueRegistry.NameCreationRules.NVR_FIELD_NAMING);
        // The true argument includes inactive children. Each display is initialized only after the
        // values have been registered.
        foreach (smart_value_to_display_specific_value display in GetComponentsInChildren<smart_value_to_display_specific_value>(true))
        {
            display.init();
        }

        // The event's arguments are not read: on every collection, all pieces' states are read
        // again. For example, with 3 pieces where the first and last are collected, the values
        // become 1, 0, 1.
        board.on_puzzle_piece_collected_event += (string board_id, string piece_id, int coin_reward, int xp_reward, int dozer_dollar_reward, string metrics_id) =>
        {
            for (int i = 0; i < m_num_collected_pieces.Length; ++i)
            {
                m_num_collected_pieces[i].Value = m_board.Pieces[i].IsCollected ? 1 : 0;
            }
        };
    }

    /// <summary>
    /// The button index is used directly as the index into m_board.Pieces. int.MaxValue is logged
    /// and ignored. Otherwise the dialog depends on two flags: collected and heavy gives the
    /// multi-piece collected dialog, collected and not heavy gives the single one, and the same
    /// split applies when uncollected. Heavy pieces go to the MULTI_PIECE queue and the rest to
    /// PIECE. Every case passes this UI's named values.
    /// </summary>
    private void puzzle_piece_clicked_listener(int index, GameObject button)
    {
        //send to the appropriate destination
        //we assume piece_index and position are same.
        if (index == int.MaxValue)
        {
            Debug.LogWarning("PuzzleBoardUI: index is int.MaxValue... is everything okay?");
            return;
        }

        PuzzlePiece piece = m_board.Pieces[index];
        // Unity's object test: false for a null or destroyed piece, and then nothing opens.
        if (piece)
        {
            if (piece.IsCollected)
            {
                //open collected dialog
                if (piece.IsHeavyPiece)
                {
                    s_dialog_manager.show_dialog(m_dialog_multi_piece_collected, m_named_values, DialogQueue.Queue.MULTI_PIECE);
                }
                else
                {
                    s_dialog_manager.show_dialog(m_dialog_piece_collected, m_named_values, DialogQueue.Queue.PIECE);
                }
            }
            else
            {
                //open uncollected dialog
                if (piece.IsHeavyPiece)
                {
                    s_dialog_manager.show_dialog(m_dialog_multi_piece_uncollected, m_named_values, DialogQueue.Queue.MULTI_PIECE);
                }
                else
                {
                    s_dialog_manager.show_dialog(m_dialog_piece_uncollected, m_named_values, DialogQueue.Queue.PIECE);
                }
            }
        }
    }

    /// <summary>
    /// For a sub board that is unlocked, the view switches to it. For one that is locked but can be
    /// unlocked with dozer dollars, the locked-board dialog is loaded from the matching resource
    /// id. Any other locked board is ignored. An identifier the manager doesn't know is logged as
    /// an error with its index.
    /// </summary>
    private void sub_puzzle_clicked_listener(int index, GameObject button)
    {
        string sub_puzzle_id = m_sub_board_identifiers[index];
        ResourceManager.ResourceId resource_id = m_sub_board_resource_ids[index];

        PuzzleBoard sub_puzzle;
        if (s_puzzle_manager.get_puzzle_board(sub_puzzle_id, out sub_puzzle))
        {
            if (sub_puzzle.IsUnlocked)
            {
                s_puzzle_manager.switch_to_board(sub_puzzle_id);
            }
            else if (sub_puzzle.IsDozerDollarUnlocked)
            {
                PuzzleBoardUI.open_dozer_dollar_locked_board_dialog(sub_puzzle, s_puzzle_manager.FeatureToUnlockWithDozerDollars(), ResourceManager.load<GameObject>(resource_id));
            }
        }
        else
        {
            Debug.LogError("PuzzleBoardUI: Invalid Puzzle selected: " + index);
        }
    }

    /// <summary>
    /// The index and button are not read: this always acts on this UI's own board, with the
    /// serialized spawn dialog.
    /// </summary>
    private void spawn_piece_clicked_listener(int index, GameObject button)
    {
        //an open board's next piece for dozer dollars
        PuzzleBoardUI.open_dozer_dollar_unlocked_board_dialog(m_board, s_puzzle_manager.FeatureToUnlockWithDozerDollars(), m_dialog_unlocked_puzzle_spawn_with_dozer_dollars);
    }

    /// <summary>
    /// Static, so it can act on any board: it works through that board's own PuzzleBoardUI, whose
    /// Awake must have registered "holder". It then opens the dialog with the board's id, the spawn
    /// timer's override cost, and the timer callback that runs once the player pays.
    /// </summary>
    public static void open_dozer_dollar_unlocked_board_dialog(PuzzleBoard board, FeatureUnlockWithDozerDollars feature_unlock_with_dozer_dollars, GameObject unlocked_dialog)
    {
        PuzzleBoardUI board_ui = board.PuzzleUI;

        int cost = s_puzzle_manager.FeatureToUnlockWithDozerDollars().Cost;
        bool reward_exists = feature_unlock_with_dozer_dollars.should_give_dozer_dollar_prize();

        SmartValue<int> sv;
        bool found = board_ui.m_named_values.get_value("holder", out sv);
        // Debug.Assert only reports a failure in development builds. If "holder" is missing, sv
        // stays null and the next line throws.
        Debug.Assert(found);
        // For example, if a prize will be given then holder is 1, and if not it is 0.
        sv.Value = (reward_exists) ? 1 : 0;

        // The board is open: dozer dollars spawn its next piece now, through its spawn timer
        Dictionary<DialogParamType, object> param_list = new Dictionary<DialogParamType, object>();
        param_list[DialogParamType.PuzzleBoardIdentifier] = board.Identifier;
        // The cost comes from the board's spawn timer, not from the feature unlock cost read
        // above.
        param_list[DialogParamType.DozerDollarCost] = board.GetComponent<PuzzleBoardSpawnTimer>().TimerOverrideDozerDollarCost;
        // A method group can't be stored as object without a delegate type, so the cast makes it a
        // System.Action that the dialog can later cast back and invoke.
        param_list[DialogParamType.PieceSpawnedWithDozerDollarCallback] = (System.Action)board.GetComponent<PuzzleBoardSpawnTimer>().paid_to_override_spawn_timer;
        s_dialog_manager.open_dialog(unlocked_dialog, DialogManager.ClosedDialog.Other, param_list);
    }
    
    /// <summary>
    /// Same "holder" setup as the unlocked opener. Here the dialog gets the feature's unlock cost
    /// and the feature's unlock_feature method as the callback to run after payment.
    /// </summary>
    public static void open_dozer_dollar_locked_board_dialog(PuzzleBoard board, FeatureUnlockWithDozerDollars feature_unlock_with_dozer_dollars, GameObject locked_dialog)
    {
        PuzzleBoardUI board_ui = board.PuzzleUI;
        
        int cost = s_puzzle_manager.FeatureToUnlockWithDozerDollars().Cost;
        bool reward_exists = feature_unlock_with_dozer_dollars.should_give_dozer_dollar_prize();

        SmartValue<int> sv;
        bool found = board_ui.m_named_values.get_value("holder", out sv);
        Debug.Assert(found);
        sv.Value = (reward_exists) ? 1 : 0;

        // The board is locked: dozer dollars unlock its feature
        Dictionary<DialogParamType, object> param_list = new Dictionary<DialogParamType, object>();
        param_list[DialogParamType.PuzzleBoardIdentifier] = board.Identifier;
        param_list[DialogParamType.DozerDollarCost] = cost;
        param_list[DialogParamType.FeatureUnlockedWithDozerDollarCallback] = (System.Action)feature_unlock_with_dozer_dollars.unlock_feature;
        s_dialog_manager.open_dialog(locked_dialog, DialogManager.ClosedDialog.Other, param_list);
    }

    /// <summary>
    /// Ignores which button was pressed and goes back to the main puzzle board with a fade.
    /// </summary>
    private void close_clicked_listener(int index, GameObject button)
    {
        //return back to PuzzleMenu
        s_puzzle_manager.switch_to_main_puzzle_board_with_fade();
    }
    
    /// <summary>
    /// Runs only outside play mode. When both sub board arrays are still null, it makes both empty,
    /// so set_board's loop and the click lookups find arrays of length 0. GetComponent on this
    /// object's own type returns a component here, so the inner check passes.
    /// </summary>
    private void reset()
    {
        if (Application.isPlaying == false)
        {
            //Ensure that the m_value data is setup. all of the UI data is present in m_values, also we don't want to precompute the strings in the Editor
            PuzzleBoardUI sub_board = this.GetComponent<PuzzleBoardUI>();
            if (sub_board != null)
            {
                if (m_sub_board_identifiers == null && m_sub_board_resource_ids == null && sub_board != null)
                {
                    m_sub_board_identifiers = new string[0];
                    m_sub_board_resource_ids = new ResourceManager.ResourceId[0];
                }
            }
        }
    }

    /// <summary>
    /// Logs the board name, each piece's collected count, and, for every key in the
    /// SmartValueEvents observer map, how many observers it has.
    /// </summary>
    public void output_debug_info()
    {
        Debug.Log("events: m_board_name_value: " + m_board_name_value.Value);
        for (int i = 0; i < m_num_collected_pieces.Length; ++i)
        {
            Debug.Log("events: m_num_collected_pieces: " + m_num_collected_pieces[i].Value);
        }

        // The keys are copied into a list before the loop reads the map by key.
        List<int> KeyList = new List<int>(SmartValueEvents.instance.m_observer_map.Keys);
        foreach (int key in KeyList)
        {
            Debug.Log("events: SmartValueEvents map...key: " + key);
            Debug.Log("events: SmartValueEvents map...num_registrants: " + SmartValueEvents.instance.m_observer_map[key].Count);
        }
    }
}
