using UnityEngine;
using System;
using System.Collections.Generic;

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
    private List<GameObject> m_drop_limit_dots = new List<GameObject>();
    private Dictionary<GameObject, List<GameObject>> m_coins_in_play = new Dictionary<GameObject, List<GameObject>>();
    private GameObject m_out_of_coins_dialog;

    public static event System.Action coin_drop_event = delegate { };
    public static event System.Action on_out_of_coins_event = delegate { };
    public static event System.Action on_drop_limit_reached_event = delegate { };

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


    private void Awake()
    {
        instance = this;
    }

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
    }

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    private void validity_checks()
    {
    }

    // The drop-limit dots follow the limiter: one dot for each drop it allows, shown while that drop is left.
    void Update()
    {
        if (m_drop_limit_dots.Count != m_coin_drop_limiter.TotalIndicatorCount)
        {
            initialize_drop_limit_dots();
        }

        int available_drops = m_coin_drop_limiter.AvailableIndicatorCount;
        for (int i = 0; i < m_drop_limit_dots.Count; i++)
        {
            m_drop_limit_dots[i].SetActive(i < available_drops);
        }

        AvailableCoinDrops = available_drops;
        OutOfDropsEffectActive = (available_drops <= 0);
    }

    private enum CanDropCoinResult
    {
        CanDropNormalCoin = 0,
        CanDropGiftCoin = 1,
        NoCoins = 2,
        NoDropIndicators = 3
    }


    // Whether a coin can drop now: a gold coin while the player has one, else a gift coin, and only while
    // the drop limiter has an indicator left.
    private CanDropCoinResult can_drop_coin()
    {
        bool has_gold_coin = (ItemHandler.CoinIncome >= ItemStorage.coin_script_to_cents(m_prefab_gold_coin.GetComponent<Coin>()));

        if (!has_gold_coin && ItemHandler.GiftCoinAmount <= 0)
        {
            return CanDropCoinResult.NoCoins;
        }

        if (m_coin_drop_limiter.AvailableIndicatorCount <= 0)
        {
            return CanDropCoinResult.NoDropIndicators;
        }

        return (has_gold_coin ? CanDropCoinResult.CanDropNormalCoin : CanDropCoinResult.CanDropGiftCoin);
    }

    // One dot for each drop the limiter allows, in a row under the dots' parent, m_drop_limit_dot_spread apart.
    private void initialize_drop_limit_dots()
    {
        foreach (GameObject old_dot in m_drop_limit_dots)
        {
            Destroy(old_dot);
        }
        m_drop_limit_dots.Clear();

        int dot_count = m_coin_drop_limiter.TotalIndicatorCount;
        float first_dot_x = -0.5f * (dot_count - 1) * m_drop_limit_dot_spread;

        for (int i = 0; i < dot_count; i++)
        {
            GameObject dot = (GameObject)Instantiate(m_drop_limit_dot_prefab);
            dot.transform.parent = m_drop_limit_dots_parent;
            dot.transform.localPosition = new Vector3(first_dot_x + i * m_drop_limit_dot_spread, 0f, 0f);
            dot.transform.localScale = Vector3.one;
            m_drop_limit_dots.Add(dot);
        }

        MaxCoinDrops = dot_count;
    }

    // A coin is about to drop: it takes a drop indicator until it regenerates, and it is heard.
    private void on_before_coin_drop()
    {
        m_coin_drop_limiter.remove_indicator();
        CoinStashUpdater.s_is_out_of_coins = false;
        Sound.instance.play_random_coin_drop_sound();
    }

    // The player tapped with no coin left to drop: the out of coins dialog opens, once while it is up.
    private void on_no_coins_left_for_player_to_drop()
    {
        CoinStashUpdater.s_is_out_of_coins = true;
        on_out_of_coins_event();
        m_item_handler_ui.play_no_coins_effect();

        m_show_out_of_coins_dialog_cooldown_period_active = (m_out_of_coins_dialog != null);
        if (!m_show_out_of_coins_dialog_cooldown_period_active)
        {
            m_out_of_coins_dialog = m_dialog_manager.open_dialog(m_out_of_coins_dialog_prefab, DialogManager.ClosedDialog.Other);
        }
    }

    // The player's last coin has dropped.
    private void on_player_consumed_all_coins()
    {
        CoinStashUpdater.s_is_out_of_coins = true;
        on_all_coins_dropped_event();
    }

    private void set_tap_here_button_active(bool is_activate)
    {
    }

    private void on_before_screen_change_listener(ScreenType screen_before_change, ScreenType screen_after_change, bool forced_transition)
    {
    }

    // The coins in play are kept in a list for each kind of coin; coins gone from the board leave it.
    private void add_coin_to_internal_list(GameObject coin_prefab, GameObject coin_game_object)
    {
        List<GameObject> coins;
        if (!m_coins_in_play.TryGetValue(coin_prefab, out coins))
        {
            coins = new List<GameObject>();
            m_coins_in_play[coin_prefab] = coins;
        }

        coins.RemoveAll(coin => coin == null);
        coins.Add(coin_game_object);
    }

    // The player tapped a drop zone: a coin from the player's coins (a gift coin when no gold coin is
    // left) is placed on the board at the drop point, given in the frame of the coin orientation
    // transform and in front of the pusher. With no coin left the out of coins path runs; with no drop
    // indicator left the max coins placed sound plays.
    public void drop_coin(Vector3 hit_position_vector)
    {
        CanDropCoinResult can_drop_coin_result = can_drop_coin();

        if (can_drop_coin_result == CanDropCoinResult.NoCoins)
        {
            on_no_coins_left_for_player_to_drop();
            return;
        }

        if (can_drop_coin_result == CanDropCoinResult.NoDropIndicators)
        {
            Sound.instance.play_sfx(Sound.SoundFX.MaxCoinsPlaced);
            on_drop_limit_reached_event();
            return;
        }

        on_before_coin_drop();

        GameObject coin_prefab = m_prefab_gold_coin;
        if (can_drop_coin_result == CanDropCoinResult.CanDropGiftCoin)
        {
            coin_prefab = m_prefab_gift_coin;
            m_item_handler.subtract_gift_coin_from_player(1);
        }
        else
        {
            consume_gold_coin();
        }

        Vector3 spawn_position = m_cached_coin_orientation_transform.TransformPoint(hit_position_vector);
        spawn_position.z = Mathf.Max(spawn_position.z, MINIMUM_SPAWN_POSITION_Z);

        GameObject coin_game_object = (GameObject)Instantiate(coin_prefab, spawn_position, m_cached_coin_orientation_transform.rotation);
        coin_game_object.GetComponent<Coin>().init(false);
        m_machine.getInventoryItemStorage().add_item_collectable(coin_game_object.GetComponent<Coin>());
        coin_game_object.GetComponent<Coin>().on_delete_event += m_machine.getInventoryItemStorage().remove_item_collectable;
        add_coin_to_internal_list(coin_prefab, coin_game_object);

        coin_drop_event();

        if (can_drop_coin() == CanDropCoinResult.NoCoins)
        {
            on_player_consumed_all_coins();
        }
    }

    // The gold coin dropped is taken from the player's coin income.
    private void consume_gold_coin()
    {
        m_item_handler.pop_up_coin_income(ItemStorage.coin_script_to_cents(m_prefab_gold_coin.GetComponent<Coin>()));
    }
}
