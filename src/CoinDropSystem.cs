using UnityEngine;
using System;

/// The Coin Drop System has three main responsibilities:
/// (a) Handle the dropping of coins, that is, instantiating a new coin GameObject when 
///     the player taps the screen.
/// (b) Limit the number of GameObjects in Hit It Rich!'s scene. We have an upper limit of
///     coins that players can send into the game. This number increases with each bonus 
///     the player acquires.
/// (c) Maintain lists of different types of coins and gifts for easy access and statistic 
///     gathering around Hit It Rich!
/// It's maintaining these lists that causes Coin Drop System to know when to show the out
/// of coins screen and for Hit It Rich! to show the Shake It Up Screen.
public class CoinDropSystem : MonoBehaviour
{
    /// Used by the old ShakeSystem.cs code.
    private const float OUT_OF_COINS_STATUS_DURATION_IN_SECONDS = 1.0f;
    private const float MINIMUM_SPAWN_POSITION_Z = 0.6f;
    private const float TAP_HERE_BUTTON_FLICKER_INTERVAL_SECONDS = 0.5f;
    private const float FORCED_SPAWN_GIFT_COIN_Z_SCALE = 1.5f;

    [SerializeField] private GameObject m_prefab_gold_coin;
    [SerializeField] private GameObject m_prefab_gold_coin_w_box;
    [SerializeField] private GameObject m_prefab_gift_coin;

    [SerializeField] CoinDropLimiter m_coin_drop_limiter;
    [SerializeField] public GameObject OBJ_T_TAP_HERE_LARGE;
    [SerializeField] private GameObject m_out_of_coins_dialog_prefab;
    [SerializeField] public GameObject m_coin_orientation_transform;
    [SerializeField] private Transform m_drop_limit_dots_parent;
    [SerializeField] private GameObject m_drop_limit_dot_prefab;
    [SerializeField] private float m_drop_limit_dot_spread;

    private bool m_is_tap_here_button_active;
    private bool m_show_out_of_coins_dialog_cooldown_period_active;
    private Transform m_cached_coin_orientation_transform;
    private DialogManager m_dialog_manager;
    private ItemHandler m_item_handler;
    private ItemHandlerUI m_item_handler_ui;
    private Machine m_machine;
    private Spawner m_spawner;
    private ShakeSystem m_shake_system;

    public static event System.Action coin_drop_event = delegate { };
    public static event System.Action on_out_of_coins_event = delegate { };

    public event System.Action on_all_coins_dropped_event = delegate { };
    public event System.Action on_collectible_landed_event = delegate { };

    public static CoinDropSystem instance = null;

    public static bool OutOfDropsEffectActive
    {
        set
        {
            _privateOutOfDropsEffectActiveProperty.Value = value;
        }
    }

    static readonly EZData.Property<bool> _privateOutOfDropsEffectActiveProperty = new EZData.Property<bool>();

    public static int MaxCoinDrops
    {
        set
        {
            _privateMaxCoinDropsProperty.Value = value;
        }
    }

    private static readonly EZData.Property<int> _privateMaxCoinDropsProperty = new EZData.Property<int>();

    public static int AvailableCoinDrops
    {
        set
        {
            _privateAvailableCoinDropsProperty.Value = value;
        }
    }

    private static readonly EZData.Property<int> _privateAvailableCoinDropsProperty = new EZData.Property<int>();

    bool m_tap_here_hidden;
    public bool TapHereHidden
    {
        set
        {
        }
    }


    //===========================================================
    private void Awake()
    {
        instance = this;

        return;
    } // Awake()

    public void init(DialogManager dialog_manager, ItemHandler item_handler, ItemHandlerUI item_handler_ui, Machine machine, Spawner spawner, ShakeSystem shake_system)
    {
        validity_checks();

        m_dialog_manager = dialog_manager;
        m_item_handler = item_handler;
        m_item_handler_ui = item_handler_ui;
        m_machine = machine;
        m_spawner = spawner;
        m_shake_system = shake_system;

        m_cached_coin_orientation_transform = m_coin_orientation_transform.transform;

        Menus.on_before_screen_change_event += on_before_screen_change_listener;

        return;
    } // init()

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    private void validity_checks()
    {
    }

    void Update()
    {
    }

    private enum CanDropCoinResult
    {
        CanDropNormalCoin = 0,
        CanDropGiftCoin = 1,
        NoCoins = 2,
        NoDropIndicators = 3
    }


    private void initialize_drop_limit_dots()
    {
    }

    private void on_before_coin_drop()
    {

    }

    private void on_no_coins_left_for_player_to_drop()
    {
    }

    private void on_player_consumed_all_coins()
    {
    }

    private void set_tap_here_button_active(bool is_activate)
    {
    }

    private void on_before_screen_change_listener(ScreenType screen_before_change, ScreenType screen_after_change, bool forced_transition)
    {
    }

    private void add_coin_to_internal_list(GameObject coin_prefab, GameObject coin_game_object)
    {
    }

    public void drop_coin(Vector3 hit_position_vector)
    {
    }

    private void consume_gold_coin()
    {
    }
}
