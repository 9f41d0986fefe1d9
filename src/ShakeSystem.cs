/*
 * Keeps a meter of shake points that refills with game time, is saved to PlayerPrefs, and is spent
 * to push the board's coins with physics impulses. Each Update first lets a strong enough device
 * acceleration attempt a shake, then refills the meter, then turns the points into a shake level.
 * That level drives the legacy int level, the camera shake level and the bar color. A shake,
 * whether from the button, the accelerometer or set_shake, takes a level's cost off the meter and
 * pushes every coin up and away from the camera's position. init must run before the level changes
 * or a shake happens, since those steps use the references it stores.
 */
using UnityEngine;
using System;

public partial class ShakeSystem : MonoBehaviour
{
    #region Private Constants

    /// <summary>
    /// Cost in points of each shake level, indexed by the ShakeLevel value: None 0, Small 1, Medium
    /// 10, Large 20. These match the SHAKE_SMALL, SHAKE_MEDIUM and SHAKE_LARGE thresholds, so
    /// Update only sets a level once the meter holds its cost.
    /// </summary>
    private static readonly int[] SHAKE_COST = { 0, 1, 10, 20 };

    private const string CURRENT_SHAKE_POINTS_SAVE_KEY = "shake_points";

    /// <summary>
    /// Upper bound of the meter: add_shake_points clamps to it, refill_shake_points stops at it,
    /// and the bar color reaches its end at it.
    /// </summary>
    private const int MAX_SHAKE_POINTS = 960;

    /// <summary>
    /// Impulse scale for each shake level, passed to s_addForce as its multiplier.
    /// </summary>
    private const float SHAKE_MULTIPLIER_SMALL = 1.5f;
    private const float SHAKE_MULTIPLIER_MEDIUM = 2.5f;
    private const float SHAKE_MULTIPLIER_LARGE = 4.2f;

    private const float SHAKE_MULTIPLIER_PERFORMANCE_1 = 0.8f;
    private const float SHAKE_MULTIPLIER_PERFORMANCE_2 = 0.9f;
    private const float SHAKE_MULTIPLIER_PERFORMANCE_4_PLUS = 1.2f;
    /// <summary>
    /// Used by s_addForce as the extra boost for each flat coin, 0.1 per coin for up to ten coins.
    /// </summary>
    private const float SHAKE_MULTIPLIER_INCREMENT_PERFORMANCE_4_PLUS = 0.1f;


    /// <summary>
    /// A coin whose world y position is below this counts as lying flat in do_shake_effect.
    /// </summary>
    private const float FLAT_COIN_TY_THRESHOLD = 0.09f; //~9%
    private const float FALLING_COIN_TY_THRESHOLD = 0.40f; //40%
    private const float LEANING_COIN_TY_THRESHOLD = 0.13f; //~13%

    private const float SHAKE_FRONT_EDGE_TZ_THRESHOLD = -1.6f;

    /// <summary>
    /// Weight of the sideways push away from the camera, relative to the upward push; only the
    /// large level uses the larger value.
    /// </summary>
    private const float SHAKE_MOVEMENT_SMALL = 0.2f;
    private const float SHAKE_MOVEMENT_LARGE = 0.3f;

    // Shake points the meter refills by each second of game time
    private const float SHAKE_POINTS_REFILL_PER_SECOND = 20.0f;

    // Shake points needed for each shake level
    public const int SHAKE_SMALL = 1;
    public const int SHAKE_MEDIUM = 10;
    public const int SHAKE_LARGE = 20;

    #endregion

    /// <summary>
    /// The camera's position is the point the coins are pushed away from.
    /// </summary>
    [SerializeField]
    private Camera m_camera_to_shake;

    /// <summary>
    /// validity_checks requires this to be above zero.
    /// </summary>
    [SerializeField]
    private int m_max_non_flat_coins;

    [SerializeField]
    private float m_flat_coin_multiplier;
    
    #region Private Variables

    Transform m_camera_transform;

    private Spawner m_spawner;
    private ItemStorage m_item_storage;
    private CollectionsManager m_collections_manager;
    private EarthquakeSystem m_earthquake_system;

    /// <summary>
    /// Starts off, so the accelerometer cannot spend points before init turns it on.
    /// </summary>
    private bool m_is_shake_via_accelerometer_enabled = false;
    private ShakeLevel m_current_shake_level = ShakeLevel.None;
    /// <summary>
    /// Fraction of a point gathered by refill_shake_points that is not yet on the meter; it stays
    /// under 1 between frames.
    /// </summary>
    private float m_refill_points = 0.0f;

    #endregion

    #region Level Up Receivers

    /// <summary>
    /// Order matters: the int values index SHAKE_COST, and each value minus one gives the legacy
    /// ShakeLevelAsInt.
    /// </summary>
    public enum ShakeLevel { None, Small, Medium, Large };
    public enum ShakePointsTransactionType { GutterCoin, GutterPrize, DebugCheat, ShakeButtonPress, ShakeDevice, TimeRefill };
    /// <summary>
    /// Each event starts with an empty delegate, so it can be raised without a null check.
    /// </summary>
    public static event Action<int, ShakePointsTransactionType, string> on_shake_points_changed_event = delegate {};
    public static event Action<int, ShakePointsTransactionType> on_shake_attempt_failed_event = delegate {};
    public static event Action<int> on_shake_level_changed_event = delegate {};

    #endregion

    public bool ShakeViaAccelerometerEnabled
    {
        set { m_is_shake_via_accelerometer_enabled = value; }
    }

    private readonly EZData.Property<int> _privateCurrentShakePointsProperty = new EZData.Property<int>(0);
    public int CurrentShakePoints
    {
        get { return _privateCurrentShakePointsProperty.Value; }
        private set { _privateCurrentShakePointsProperty.Value = value; }
    }

    //Legacy Coin Box shake level "0, 1, and 2", with 0 being no shake
    private readonly EZData.Property<int> _privateShakeLevelAsIntProperty = new EZData.Property<int>(0);
    public int ShakeLevelAsInt
    {
        get { return _privateShakeLevelAsIntProperty.Value; }
        private set { _privateShakeLevelAsIntProperty.Value = value; }
    }

    private float _privateShakeColorRed = 1;
    private float _privateShakeColorGreen = 1;
    private float _privateShakeColorBlue = 0.39f;
    private float _privateShakeColorAlpha = 1;

    public Color ShakeBarColor
    {
        get { return new Color(_privateShakeColorRed, _privateShakeColorGreen, _privateShakeColorBlue, _privateShakeColorAlpha); }
        // Moves each channel an eighth of the way from the given color toward a fixed target, then
        // clamps it to 0..1. For a half-full meter Update passes (1, 0.5, 0.39): red becomes
        // 1.0875, clamped to 1; green becomes 0.5 + 1.38/8 = 0.6725; blue stays 0.39. Alpha is
        // always 1.
        private set
        {
            var shakeColor = new Color(1.7f, 1.88f, 0.39f, 1);
            float multiplier = 1;
            var diff = new Vector3();
            diff.x = (shakeColor.r - value.r) / 8;
            diff.y = (shakeColor.g - value.g) / 8;
            diff.z = (shakeColor.b - value.b) / 8;

            _privateShakeColorRed = UnityEngine.Mathf.Clamp(value.r + diff.x * multiplier, 0, 1);
            _privateShakeColorGreen = UnityEngine.Mathf.Clamp(value.g + diff.y * multiplier, 0, 1);
            _privateShakeColorBlue = UnityEngine.Mathf.Clamp(value.b + diff.z * multiplier, 0, 1);
            _privateShakeColorAlpha = 1;
        }
    }

    /// <summary>
    /// A new level sets the legacy int (None -1, Small 0, Medium 1, Large 2) and raises
    /// on_shake_level_changed_event with the enum's int.
    /// </summary>
    private ShakeLevel CurrentShakeLevel
    {
        set
        {
            // Repeating the current level returns early, so listeners and the camera only hear of
            // real changes.
            if (value == m_current_shake_level)
                return;

            m_current_shake_level = value;
            this.ShakeLevelAsInt = (int)value - 1; //legacy during trial 2
            ShakeSystem.on_shake_level_changed_event((int)value);


            /// Exp 46 only
            ///  
            /// We only move the coin box if the device is performing well/normal, otherwise the device will crash.
            /// If so, the system halts shaking and earthquaking, and the coin box becomes stationary.
            ///          
            if (m_earthquake_system.check_for_bad_performance())
            {
                m_earthquake_system.m_camera_shake_component.current_shake_level = ShakeLevel.None;
                return;
            }

            m_earthquake_system.m_camera_shake_component.current_shake_level = value;
        }
    }

    #region Initialization

    /// <summary>
    /// Provides a means to provide a reference to objects required by the shake system
    /// to do its job. Run once, externally, before the controller ever processes a
    /// delayed messages relating to the 'shake' panel.
    /// </summary>
    /// <param name="spawner">The game's spawner.</param>
    /// <param name="item_storage">Item storage manager.</param>
    /// <param name="collections_manager">Collections manager.</param>
    /// <param name="earthquake_system">Earthquake system.</param>
    public void init(Spawner spawner, ItemStorage item_storage, CollectionsManager collections_manager, EarthquakeSystem earthquake_system)
    {
        // Debug.Assert only logs a failed check; it does not stop init from storing the reference.
        Debug.Assert(spawner != null, "Unable to use a null Spawner for ShakeSystem");
        Debug.Assert(item_storage != null, "Unable to use a null ItemStorage for ShakeSystem");
        Debug.Assert(collections_manager != null, "Unable to use a null CollectionsManager for ShakeSystem");
        Debug.Assert(earthquake_system != null, "Unable to use a null EarthquakeSystem for ShakeSystem");

        m_spawner = spawner;
        m_item_storage = item_storage;
        m_collections_manager = collections_manager;
        m_earthquake_system = earthquake_system;

        // The saved meter comes back, the device's shakes count, and the meter is saved when the game pauses or quits.
        load();
        ShakeViaAccelerometerEnabled = true;
        EventManager.get_global_event_delegate_list().on_application_pause_event += on_application_pause_listener;
        EventManager.get_global_event_delegate_list().on_application_force_quit_event += on_application_quit_listener;
    }

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    private void validity_checks()
    {
        // Editor-only check: a missing camera, or a coin limit of zero or less, disables the
        // component, which stops its Update.
        if (m_camera_to_shake == null)
        {
            Debug.LogError("The shake system's camera has not been properly initialized.");
            enabled = false;
        }
        if (m_max_non_flat_coins <= 0)
        {
            Debug.LogError("The shake system has not been properly initialized with valid coin count.");
            enabled = false;
        }
    }

    #endregion

    #region Load/Save

    private void load()
    {
        // Restores the saved meter by adding it. The value is therefore clamped to
        // MAX_SHAKE_POINTS, and on_shake_points_changed_event fires with GutterCoin as the type.
        // With no saved key the meter stays at its starting 0.
        if (PlayerPrefs.HasKey(CURRENT_SHAKE_POINTS_SAVE_KEY))
            add_shake_points(PlayerPrefs.GetInt(CURRENT_SHAKE_POINTS_SAVE_KEY), ShakeSystem.ShakePointsTransactionType.GutterCoin);
    }

    public void save()
    {
        // Only whole points are stored; the refill fraction is not saved.
        PlayerPrefs.SetInt(CURRENT_SHAKE_POINTS_SAVE_KEY, CurrentShakePoints);
    }

    #endregion


    #region Update

    void Update()
    {
        // The accelerometer check runs before the level is recalculated, so a shake there is
        // judged and charged by the level set in the previous frame.
        check_accelerometer_for_shake();
        refill_shake_points();
        var shakeLevel = ShakeLevel.None;
        // Thresholds turn points into a level: for example, 15 points is at least 10 but under 20,
        // so Medium.
        if (CurrentShakePoints >= SHAKE_LARGE)
            shakeLevel = ShakeLevel.Large;
        else if (CurrentShakePoints >= SHAKE_MEDIUM)
            shakeLevel = ShakeLevel.Medium;
        else if (CurrentShakePoints >= SHAKE_SMALL)
            shakeLevel = ShakeLevel.Small;

        CurrentShakeLevel = shakeLevel;
        update_shake_level(CurrentShakePoints);
        // InverseLerp gives 0 for an empty meter and 1 for a full one, e.g. 480 points gives 0.5.
        // The bar's green therefore falls from 1 to 0 as the meter fills.
        var shakeRangePercent = Mathf.InverseLerp(0, MAX_SHAKE_POINTS, CurrentShakePoints);
        ShakeBarColor = new Color(1, 1 - shakeRangePercent, 0.39f, 1);
    }

    #endregion

    #region Shake Attempts

    public void shake_points_button_pressed_receiver()
    {
        attempt_shake(ShakePointsTransactionType.ShakeButtonPress);
    }

    /// <summary>
    /// Add specified amount of shake points, according to points per shake level.
    /// </summary>
    /// <param name="amount">Amount to add.</param>
    /// <param name="transaction_type">Type of transaction.</param>
    /// <param name="source_name">Name of source from which points are coming.</param>
    public void add_shake_points(int amount, ShakeSystem.ShakePointsTransactionType transaction_type, string source_name = null)
    {
        // Negative amounts spend points; only the upper bound is clamped here.
        CurrentShakePoints += amount;

        if (CurrentShakePoints > MAX_SHAKE_POINTS)
            CurrentShakePoints = MAX_SHAKE_POINTS;

        // The event carries the amount asked for, not the change after clamping: at 955 points,
        // adding 20 stops at 960 but reports 20.
        on_shake_points_changed_event(amount, transaction_type, source_name);
    }

    #endregion

    #region Shake Effect

    private void attempt_shake(ShakePointsTransactionType shake_type)
    {
        // With no level the attempt fails and reports the Small cost, the least any shake needs.
        if (m_current_shake_level == ShakeLevel.None)
        {
            on_shake_attempt_failed_event(ShakeSystem.SHAKE_COST[(int)ShakeLevel.Small], shake_type);
            return;
        }

        // The cost follows the level held now. At 25 points the level is Large, so 20 points are
        // spent and 5 remain, and the next Update drops the level to Small.
        add_shake_points(
            -ShakeSystem.SHAKE_COST[(int)m_current_shake_level],
            shake_type,
            null
        );

        do_shake_effect(m_current_shake_level);
    }

    /// <summary>
    /// Pushes the coins on the board at the shake level asked for, harder the more of them lie flat.
    /// </summary>
    public void do_shake_effect(ShakeLevel shake_level)
    {
        int num_flat_coins = 0;
        // Coins are counted as flat by their world height alone.
        foreach (Coin coin in m_spawner.AllCoinsReadIgnoreDelete)
        {
            if (coin.transform.position.y < FLAT_COIN_TY_THRESHOLD)
                num_flat_coins++;
        }

        // The camera's transform is the point the coins are pushed away from.
        apply_shake_forces(m_camera_to_shake.gameObject, num_flat_coins, shake_level);
    }

    /// <summary>
    /// Shakes the coin box at the given level, paying its shake points when use_shake_points is set.
    /// </summary>
    public void set_shake(ShakeLevel shake_level, bool use_shake_points)
    {
        // The cost comes from the level asked for, not from the current level, and is booked as a
        // button press.
        if (use_shake_points)
        {
            add_shake_points(-ShakeSystem.SHAKE_COST[(int)shake_level], ShakePointsTransactionType.ShakeButtonPress);
        }

        do_shake_effect(shake_level);
    }

    /// <summary>
    /// Starts the camera shake at the current shake level.
    /// </summary>
    public void shake_start()
    {
        // Only the camera effect is set; no points are spent and no coins move.
        m_earthquake_system.m_camera_shake_component.current_shake_level = m_current_shake_level;
    }

    /// <summary>
    /// Stops the camera shake.
    /// </summary>
    public void shake_stop()
    {
        m_earthquake_system.m_camera_shake_component.current_shake_level = ShakeLevel.None;
    }

    private static void s_addForceSmall(System.Collections.IEnumerable all_coins, int num_flat_coins, Transform pog)
    {
        s_addForce(all_coins, num_flat_coins, pog, SHAKE_MULTIPLIER_SMALL, SHAKE_MOVEMENT_SMALL);
    }

    private static void s_addForceMedium(System.Collections.IEnumerable all_coins, int num_flat_coins, Transform pog)
    {
        s_addForce(all_coins, num_flat_coins, pog, SHAKE_MULTIPLIER_MEDIUM, SHAKE_MOVEMENT_SMALL);
    }

    private static void s_addForceLarge(System.Collections.IEnumerable all_coins, int num_flat_coins, Transform pog)
    {
        s_addForce(all_coins, num_flat_coins, pog, SHAKE_MULTIPLIER_LARGE, SHAKE_MOVEMENT_LARGE);
    }

    /// <summary>
    /// Pushes every coin up and away from the point of gravity; the more coins lie flat, the harder the push.
    /// </summary>
    private static void s_addForce(System.Collections.IEnumerable all_coins, int num_flat_coins, Transform pog, float multiplier, float movement)
    {
        // The boost grows 0.1 per flat coin and stops growing at ten coins, so it ranges from 1.0
        // to 2.0.
        float flat_coin_boost = 1.0f + (SHAKE_MULTIPLIER_INCREMENT_PERFORMANCE_4_PLUS * Mathf.Min(num_flat_coins, 10));

        // The collection is untyped, so each entry may be a Component or a GameObject. Anything
        // else, or an object without a Rigidbody, is skipped.
        foreach (object coin in all_coins)
        {
            Component coin_component = coin as Component;
            GameObject coin_object = (coin_component != null) ? coin_component.gameObject : coin as GameObject;

            if (coin_object == null)
                continue;

            Rigidbody coin_rigidbody = coin_object.GetComponent<Rigidbody>();

            if (coin_rigidbody == null)
                continue;

            Vector3 away_from_pog = (coin_object.transform.position - pog.position).normalized;
            // Example for Large with 4 flat coins: the boost is 1.4, so the upward part is 4.2 ×
            // 1.4 = 5.88 and the part away from the camera is 0.3 × 5.88 ≈ 1.76.
            Vector3 force = (Vector3.up + away_from_pog * movement) * multiplier * flat_coin_boost;

            // Impulse mode applies the whole push at once as a change in momentum, so heavier
            // coins move less.
            coin_rigidbody.AddForce(force, ForceMode.Impulse);
        }
    }

    private void apply_shake_forces(GameObject obj_to_shake, int num_flat_coins, ShakeLevel shake_level)
    {
        var all_coins = m_spawner.AllCoinsReadIgnoreDelete;
        // An empty board returns before any work.
        if (all_coins.Count == 0)
            return;

        //get point of gravity & transition
        Transform pog = obj_to_shake.transform;

        // None pushes nothing; each other level picks its own multiplier and sideways weight.
        if (shake_level == ShakeLevel.None)
        {
            return;
        }
        else if (shake_level == ShakeLevel.Small)
        {
            s_addForceSmall(all_coins, num_flat_coins, pog);
        }
        else if (shake_level == ShakeLevel.Medium)
        {
            s_addForceMedium(all_coins, num_flat_coins, pog);
        }
        else if (shake_level == ShakeLevel.Large)
        {
            s_addForceLarge(all_coins, num_flat_coins, pog);
        }
    }

    #endregion

    #region Accelerometer-based Shake

    private void check_accelerometer_for_shake()
    {
        if (m_is_shake_via_accelerometer_enabled)
        {
            // This runs every frame, so each frame the acceleration stays at or above the
            // platform's sensitivity makes another attempt and spends another cost while points
            // last.
            if (Input.acceleration.magnitude >= K2Device.Root.DevicePlatformImplementation.Instance.AccelerometerSensitivity)
                attempt_shake(ShakePointsTransactionType.ShakeDevice);
        }
    }

    #endregion

    #region Internal Logic

    /// <summary>
    /// The meter refills with game time, a whole point at a time, up to its maximum.
    /// </summary>
    private void refill_shake_points()
    {
        // A full meter discards any gathered fraction, so refilling restarts from zero once points
        // are spent.
        if (CurrentShakePoints >= MAX_SHAKE_POINTS)
        {
            m_refill_points = 0.0f;
            return;
        }

        // At 60 frames a second each frame adds about 0.33, so a point is added roughly every
        // third frame; one long frame can add several points at once.
        m_refill_points += SHAKE_POINTS_REFILL_PER_SECOND * Time.deltaTime;
        if (m_refill_points >= 1.0f)
        {
            add_shake_points((int)m_refill_points, ShakePointsTransactionType.TimeRefill);
            // Only the whole part is added; the fraction carries over to the next frame.
            m_refill_points -= (int)m_refill_points;
        }
    }

    private void update_shake_level(int shake_points)
    {
        // Uses the same thresholds as Update: -1 under 1 point, 0 under 10, 1 under 20, and 2 from
        // 20 up.
        if (shake_points < ShakeSystem.SHAKE_SMALL)
        {
            ShakeLevelAsInt = -1;
        }
        else if (shake_points < ShakeSystem.SHAKE_MEDIUM)
        {
            ShakeLevelAsInt = 0;
        }
        else if (shake_points < ShakeSystem.SHAKE_LARGE)
        {
            ShakeLevelAsInt = 1;
        }
        else
        {
            ShakeLevelAsInt = 2;
        }
    }

    #endregion

    #region Cheats

    /// <summary>
    /// When the DEBUG symbol is undefined, calls to this method are removed at compile time.
    /// </summary>
    [System.Diagnostics.Conditional("DEBUG")]
    public void add_shake_points_debug(int points)
    {
        add_shake_points(points, ShakePointsTransactionType.DebugCheat);
    }
    #endregion

    #region Events
    private void on_application_pause_listener(bool start_new_session_on_next_resume)
    {
        // Saves only on iOS and Android; on other platforms pausing leaves the stored meter as it
        // was.
        if (!Application.platform.Equals(RuntimePlatform.IPhonePlayer) && !Application.platform.Equals(RuntimePlatform.Android))
            return;

        save();
    }

    private void on_application_quit_listener()
    {
        // The same platform rule applies when the game is forced to quit.
        if (!Application.platform.Equals(RuntimePlatform.IPhonePlayer) && !Application.platform.Equals(RuntimePlatform.Android))
            return;

        save();
    }

    #endregion
}
