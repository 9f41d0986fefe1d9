/*
 * Owns the prize collections under this object and the prizes currently in play. init hands the
 * bonus system and item handler to Collection, initializes each collection, saves, and patches old
 * save data. Each prize in play is held twice: as a GameObject in m_prizes_in_play and as its line
 * name and slot in m_prizes_in_play_data. Both lists are kept in the same order, so index i
 * describes the same prize. trinket_received appends to both and counts the prize,
 * remove_trinket_from_play takes from both, and save and spawn_stored_prizes write and rebuild
 * them through indexed PlayerPrefs keys.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class CollectionsManager : MonoBehaviour {
    /// <summary>
    /// One record of a prize in play: its collection's name and its slot within that collection.
    /// </summary>
    public class PrizeIndexData {
        public string m_collection_name;
        public int m_item_index;
    }

    [SerializeField] public Transform m_trinket_spawn_transform;
    [SerializeField] public GameObject PREFAB_FX_NEW_TRINKET_SPARKLE;

    private Collection[] m_collections;
    private List<PrizeIndexData> m_prizes_in_play_data;
    private List<GameObject> m_prizes_in_play;
    private Spawner m_spawner;
    private PuzzleManager m_puzzle_manager;
    private BonusSystem m_bonus_system;
    private ItemHandler m_item_handler;
    private GameSpeed m_game_speed;
    private bool m_loaded_saved_trinkets;
    /// <summary>
    /// Coins collected per coin type; a type that is missing counts as 0.
    /// </summary>
    private Dictionary<Coin.Type, int> m_coins_collected_counts = new Dictionary<Coin.Type, int>();

    [SerializeField] private Transform[] m_coin_button_pads = new Transform[0];

    public enum PrizeSpawnType {
        Normal,
        GiantCoinPrizeLineBonus,
        DebugCheat,
        BonusItemPrizeBox,
    }

    #region Constants

    public const string PRIZE_GAMEOBJECT_TAG = "Trinket";

    private const string PRIZE_SCREEN_BUTTON_TAG = "PrizeButton";

    private const string PRIZES_TAPPED_COUNTER_SAVE_KEY = "PrizesTapped";
    private const string HAS_PLAYER_SPAWNED_A_WATCH_SAVE_KEY = "Prize.SpawnedWatch";

    private const string BEARS_COLLECTION_BONUS_SAVE_KEY = "bears_cbonus";
    private const string CARS_COLLECTION_BONUS_SAVE_KEY = "cars_cbonus";

    private const string TRINKET_SET_SAVE_KEY = "s_trink_set";
    private const string TRINKET_MEMBER_SAVE_KEY = "s_trink_member";
    private const string TRINKET_POS_X_SAVE_KEY = "s_trink_pos_x";
    private const string TRINKET_POS_Y_SAVE_KEY = "s_trink_pos_y";
    private const string TRINKET_POS_Z_SAVE_KEY = "s_trink_pos_z";
    private const string TRINKET_EULER_X_SAVE_KEY = "s_trink_angle_x";
    private const string TRINKET_EULER_Y_SAVE_KEY = "s_trink_angle_y";
    private const string TRINKET_EULER_Z_SAVE_KEY = "s_trink_angle_z";
    private const string NUM_TRINKETS_SAVED_SAVE_KEY = "trinks_saved";
    
    private const int NUM_PRIZES_PER_COLLECTION = 4;

    private const float DEFAULT_TRINKET_AXIS_POSITION = 1.0f;
    private const float DEFAULT_TRINKET_AXIS_EULER_ROTATION = 1.0f;
    /// <summary>
    /// Save data from versions below this has its bears and cars bonus values swapped by
    /// patch_bears_cars_index.
    /// </summary>
    private const float BEAR_AND_CAR_INDEX_SWAP_VERSION = 4.5f;
    private const float MAX_SCROLLING_MOMENTUM = 3.0f;

    private const int PLAYER_HAS_SPAWNED_A_WATCH_SAVE_VALUE = 1;
    private const int PLAYER_HAS_NOT_SPAWNED_A_WATCH_SAVE_VALUE = 0;

    private const float TRINKET_VELOCITY_Z_ADJUST = -1.15f;
    private const float TRINKET_RIGIDBODY_MASS = 0.05f;
    private const float TRINKET_RIGIDBODY_DRAG = 0.05f;

    private const float TRINKET_BONUS_SPAWN_DISTANCE_Z_MULTIPLIER = -0.75f;
    private const float PUPPY_ROTATION_X = 270.0f;
    private const float PUPPY_AND_CAR_BASE_MIN_ROTATION_Y = 270.0f;
    private const float PUPPY_AND_CAR_BASE_MAX_ROTATION_Y = 450.0f;
    private const float TRINKET_MASS_BONUS_MULTIPLIER = 0.1f;
    private const float TRINKET_DRAG_BONUS_MULTIPLIER_IPAD = 0.3f;
    private const float TRINKET_DRAG_BONUS_MULTIPLIER_ANDROID_AND_IPHONE = 0.5f;
    private const float TRINKET_SPAWN_POSITION_X_RANGE = 0.03f;
    private const float GIANT_COIN_SPAWN_POSITION_YZ_OFFSET_BASE = 0.08f;

    public const int EXTRA_TIER_UNLOCK_COST = 10;

    private const int TIER_UNLOCKED_SAVE_VALUE = 1;
    private const int TIER_LOCKED_SAVE_VALUE = 0;

    private const string FIRST_PRIZE_TYPE = "Watches";

    #endregion // Constants

    #region External Events

    public static event System.Action<string, PrizeSpawnType> on_prize_spawned_event = delegate {};
    public static event System.Action on_trinket_received_event = delegate {};

    #endregion // External Events

    #region Unity Methods

    private void Awake() {
        validity_checks();
    }

    #endregion // Unity Methods
    #region Public Methods

    public void init(Spawner spawner, PuzzleManager puzzle_manager, BonusSystem bonus_system, ItemHandler item_handler, GameSpeed game_speed, DialogManager dialog_manager) {
        m_spawner = spawner;
        m_puzzle_manager = puzzle_manager;
        m_bonus_system = bonus_system;
        m_item_handler = item_handler;
        m_game_speed = game_speed;
        m_prizes_in_play_data = new List<PrizeIndexData>();
        m_prizes_in_play = new List<GameObject>();
        m_collections = GetComponentsInChildren<Collection>();
        // The same array is published through LookUpScript, which the dialogs use to pick
        // collections by index.
        LookUpScript.s_prize_line_collections = m_collections;

        // The collections read their counts and tiers.
        Collection.init_handlers(m_bonus_system, m_item_handler);
        // init_handlers has run first, which matters because each Collection.init loads its bonus
        // level through the shared bonus system.
        foreach (Collection collection in m_collections) {
            collection.init();
        }

        setup_first_time_playing();
        patch_save_data();
    }

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    private void validity_checks() {
        DebugDispatch.assert(m_trinket_spawn_transform != null, "m_trinket_spawn_transform was NULL");
        DebugDispatch.assert(PREFAB_FX_NEW_TRINKET_SPARKLE != null, "PREFAB_FX_NEW_TRINKET_SPARKLE was NULL");
    }

    private void patch_save_data() {
        patch_bears_cars_index();
    }

    private void patch_bears_cars_index() {
        PlayerSettings settings = PlayerDataManager.getSettings();


        // Both values are read before either is written, so the swap loses neither; both keys are
        // then saved.
        if (settings.last_version_played.value < BEAR_AND_CAR_INDEX_SWAP_VERSION) {
            int bears_bonus = settings.get_variable<int>(BEARS_COLLECTION_BONUS_SAVE_KEY).value;
            int cars_bonus = settings.get_variable<int>(CARS_COLLECTION_BONUS_SAVE_KEY).value;
            settings.get_variable<int>(BEARS_COLLECTION_BONUS_SAVE_KEY).value = cars_bonus;
            settings.get_variable<int>(CARS_COLLECTION_BONUS_SAVE_KEY).value = bears_bonus;

            settings.get_variable<int>(BEARS_COLLECTION_BONUS_SAVE_KEY).do_save();
            settings.get_variable<int>(CARS_COLLECTION_BONUS_SAVE_KEY).do_save();
        }
    }

    /// <summary>
    /// Gives a spawned prize its sparkle effect and scales its physics by the bonus levels.
    /// </summary>
    private void adjust_trinket_properties(GameObject new_trinket, GameObject new_sparkle, float original_mass, float original_drag) {
        // The sparkle is attached even when the prize has no Rigidbody.
        NewTrinket new_trinket_value = new_trinket.GetComponent<NewTrinket>();
        if (new_trinket_value != null) {
            new_trinket_value.sparkle = new_sparkle;
        }

        Rigidbody trinket_rigidbody = new_trinket.GetComponent<Rigidbody>();
        if (trinket_rigidbody == null) {
            return;
        }

        // Mass grows by 0.1 per Heavy_Trinket bonus level: level 3 on a base of 0.05 gives 0.35.
        trinket_rigidbody.mass = original_mass + (TRINKET_MASS_BONUS_MULTIPLIER * (m_bonus_system.get_bonus_level(BonusSystem.Type.Heavy_Trinket)));
        trinket_rigidbody.drag = original_drag;

        // Drag starts from the original value and grows with the Coin_Trail_1 level, by 0.5 per
        // level off tablets and 0.3 on tablets; level 2 on a phone adds 1.0.
        if (!MainMenu.s_test_configs.is_tablet) {
            trinket_rigidbody.drag += (TRINKET_DRAG_BONUS_MULTIPLIER_ANDROID_AND_IPHONE * m_bonus_system.get_bonus_level(BonusSystem.Type.Coin_Trail_1));
        } else {
            trinket_rigidbody.drag += (TRINKET_DRAG_BONUS_MULTIPLIER_IPAD * m_bonus_system.get_bonus_level(BonusSystem.Type.Coin_Trail_1));
        }
    }

    /// <summary>
    /// Sets the rotation for puppies and cars and, when asked, moves the prize to a spawn spot
    /// chosen by spawn type and game speed.
    /// </summary>
    private void adjust_trinket_transform(Transform trinket_transform, bool should_randomize_xy_position, PrizeSpawnType spawn_type, Collection collection) {
        Vector3 new_position = trinket_transform.position;
        Quaternion original_rotation = trinket_transform.rotation;
        Vector3 new_rotation = original_rotation.eulerAngles;

        // Puppies and cars are recognised by their collection's GameObject name.
        bool is_puppy = (collection.name == Prize.TRINKET_DOGS);
        bool is_car = (collection.name == Prize.TRINKET_CARS);

        if (is_puppy) {
            new_rotation.x = PUPPY_ROTATION_X;
        }

        // The yaw is random from 270 to 450 degrees, that is within 90 degrees either side of 0.
        if (should_randomize_xy_position && (is_puppy || is_car)) {
            new_rotation.y = Random.Range(PUPPY_AND_CAR_BASE_MIN_ROTATION_Y, PUPPY_AND_CAR_BASE_MAX_ROTATION_Y);
        }
        // The rotation is applied in every case, before the early return for prizes whose position
        // is not randomized.
        trinket_transform.rotation = Quaternion.Euler(new_rotation);

        if (!should_randomize_xy_position) {
            // objects shouldn't be slightly bounced off to the side
            return;
        }

        // If no prize is selected randomly pick one, else check if the prize selected is a normal
        // or special spawn check. If a normal spawn do not adjust to a random coin button pad and
        // if a special spawn then continue after this check to modify the trinkets position.
        if (spawn_type == PrizeSpawnType.Normal || // Normal prize spawned
            (m_game_speed != null && m_game_speed.current_speed_level == GameSpeed.SpeedLevel.Ultra)) { // Ultra prize at ultra speed.
            // Normal spawns, and any spawn at Ultra speed, go to a random coin button pad.
            new_position = position_on_random_coin_button_pad(collection);

            // A giant-coin bonus prize only reaches here at Ultra speed. The same random offset
            // within 0.08 either way is added to x and z, so it moves diagonally.
            if (spawn_type == PrizeSpawnType.GiantCoinPrizeLineBonus) {
                float offset = Random.Range(-GIANT_COIN_SPAWN_POSITION_YZ_OFFSET_BASE,
                                            GIANT_COIN_SPAWN_POSITION_YZ_OFFSET_BASE);

                new_position.x += offset;
                new_position.z += offset;
            }
        } else {
            // Adjust the bounds that the trinket can spawn within. The distances are
            // exaggerated when spawning into the coin slide area.
            new_position.x = Random.Range(-TRINKET_SPAWN_POSITION_X_RANGE, TRINKET_SPAWN_POSITION_X_RANGE);

            if (collection.name == Prize.TRINKET_HEARTS ||
                collection.name == Prize.TRINKET_FISH) {
                // Hearts and fish get 2.2 times the range: plus or minus 0.066 instead of 0.03.
                new_position.x *= 2.2f;
            }

            // Flips and shrinks z, so 0.4 becomes -0.3.
            new_position.z *= TRINKET_BONUS_SPAWN_DISTANCE_Z_MULTIPLIER;
        }

        trinket_transform.position = new_position;
    }

    /* Called to add newly spawned prize into player's possession. */
    public void trinket_received(GameObject trinket) {
        PrizeIndexData prize_data = new PrizeIndexData();
        prize_data.m_collection_name = trinket.GetComponent<Prize>().m_prize_line_type;
        prize_data.m_item_index = trinket.GetComponent<Prize>().m_item_index;

        // The data entry is appended before the object and before
        // check_if_prize_spawned_for_first_time, which reads the last data entry.
        m_prizes_in_play_data.Add(prize_data);
        // Counts the prize in its collection, which saves the count, and refreshes that
        // collection's row.
        add_to_collection(prize_data.m_collection_name, prize_data.m_item_index);

        m_prizes_in_play.Add(trinket);     // Keep a record of the new prize.
        on_trinket_received_event();     // Fires event to get PrizeButtons (character attractor) to feel gravity return

        // Plays the bounce sound of the prize just added.
        Sound.instance.play_oneshot(m_prizes_in_play[m_prizes_in_play.Count - 1].GetComponent<Prize>().PREFAB_COIN_BOUNCE_SFX);

        // Count 'Trinkets Tapped' to unlock other systems.
        MetricsTracker.Instance.increment_value(SmartDictionary.MetricsIdentifier.TrinketsTapped, 1, true);

        check_if_prize_spawned_for_first_time();
    }

    /* Called when a prize is sold or picked up by a coin. */
    public void remove_trinket_from_play(GameObject trinket, bool collect) {
        if (!collect) {
            // Unity defers the destroy to the end of the frame, so the Prize component can still
            // be read below.
            DestroyObject(trinket);
        }

        // possible edge-case: we've had prizes in the past that follow a different convention.
        // patch save data code tries to fix that, but just in case, revert to a slower, more guaranteed, search
        if ((m_prizes_in_play.Count != m_prizes_in_play_data.Count) ||
            !m_prizes_in_play[0].Equals(trinket)) { // we've gotten a prize out of order.  need to search for the corresponding trinket data.

            // Slow path: finds the trinket by equality and removes the same index from both lists.
            for (int i = 0; i < m_prizes_in_play.Count; i++) {
                if (trinket.Equals(m_prizes_in_play[i])) {
                    m_prizes_in_play.RemoveAt(i);
                    // FindIndex gives the position of the collection whose GameObject name matches
                    // the prize's line type.
                    remove_from_collection(System.Array.FindIndex(m_collections, collection => collection.name == trinket.GetComponent<Prize>().m_prize_line_type), trinket.GetComponent<Prize>().m_item_index);
                    m_prizes_in_play_data.RemoveAt(i);
                }
            }
        } else {
            // Fast path: the oldest prize is the one leaving, so index 0 is removed from both
            // lists.
            m_prizes_in_play.RemoveAt(0);
            remove_from_collection(System.Array.FindIndex(m_collections, collection => collection.name == trinket.GetComponent<Prize>().m_prize_line_type), trinket.GetComponent<Prize>().m_item_index);
            m_prizes_in_play_data.RemoveAt(0);
        }
    }

    private void add_to_collection(string collection_name, int item_index) {
        // Find collection by prize name saved to object.
        foreach (Collection collection in m_collections) {
            // Collections are matched by GameObject name; only the first match is counted, and an
            // unknown name counts nothing.
            if (collection.name != collection_name) {
                continue;
            }

            collection.modify_prize_count(item_index, 1);
            collection.GetComponent<CollectionUI>().refresh_count_display();
            break;
        }
    }

    private void remove_from_collection(int collection_index, int item_index) {
        // Reads the collection at the index found by name in remove_trinket_from_play, and logs if
        // it is null.
        Collection collection = m_collections[collection_index];
        DebugDispatch.assert(collection != null, "Failed to find collection");
    }

    public void save() {
        save_prizes_in_play();
        MetricsTracker.Instance.save_metrics_container();
    }

    private void load() {
        m_loaded_saved_trinkets = true;
        MetricsTracker.Instance.load_metrics_container();
        // Restored prizes are not counted again here; Collection.load reads the counts from
        // settings.
        spawn_stored_prizes();

        PlayerDataManager.save();
    }

    // Adjust the game for players who are playing this game for the first time.
    public void setup_first_time_playing() {
        save();
    }

    // Destroy trinkets that are out of play areas.
    private void destroy_if_out_of_bounds(Transform trinket_transform) {
        if (trinket_transform == null) {
            return;
        }

        // Slightly higher bounds then artists may end up depending on.
        Vector3 trinket_position = trinket_transform.position;

        // A prize is removed when its z is more than one unit past UPPER_SPAWN_LIMIT or its x is
        // more than 0.5 off centre.
        bool below_play_area = trinket_position.z > SpawnableObject.UPPER_SPAWN_LIMIT + 1.0f;
        bool out_of_bounds = (Mathf.Abs(trinket_position.x) > 0.5f);

        GameObject trinket_owner = trinket_transform.gameObject;
        DebugDispatch.assert(trinket_owner != null, "No trinket associated");

        if (below_play_area || out_of_bounds) {
            // The destroy is deferred, so the Prize component can still be read for the metric,
            // which records a sale worth 0.
            Destroy(trinket_owner);

            string metric_collection_name = trinket_owner.GetComponent<Prize>().m_prize_line_type;

            Metrics.did_sell_item(metric_collection_name, 0, 1);
        }
    }

    // Cheat to give every prize in the system.
    [System.Diagnostics.Conditional("DEBUG")]
    public void unlock_all_prize_tiers_debug() {
        // Calls are compiled out unless DEBUG is defined. Each collection gets up to four tier
        // unlocks and one of each prize.
        foreach (Collection collection in m_collections) {
            for (int i = 0; i < Collection.COLLECTION_SIZE; i++) {
                collection.unlock_tiers();
                collection.modify_prize_count(i, 1);
            }
        }
    }

    // Cheat to add a specific number of each trinket.
    [System.Diagnostics.Conditional("DEBUG")]
    public void give_all_prizes_debug(uint prizes_to_give = 1) {
        foreach (Collection collection in m_collections) {
            // Each prize is a random slot of its collection, spawned and then counted through
            // trinket_received.
            for (int i = 0; i < prizes_to_give; i++) {
                trinket_received(collection.spawn_trinket(CollectionsManager.PrizeSpawnType.DebugCheat));
            }
        }
    }

    /// <summary>
    /// Returns the array itself, so callers share the manager's collections.
    /// </summary>
    public Collection[] get_collections() {
        return m_collections;
    }

    // Counts the coins collected, by coin type.
    public void coin_collected(Coin.Type coin_type) {
        int count;
        // TryGetValue leaves count at 0 for a new type, so the first coin stores 1.
        m_coins_collected_counts.TryGetValue(coin_type, out count);
        m_coins_collected_counts[coin_type] = count + 1;
    }

    // Position above one of the coin button pads, picked at random.
    private Vector3 position_on_random_coin_button_pad(Collection collection) {
        if (m_coin_button_pads.Length == 0) {
            // With no pads set, the spawn transform's position is used.
            return m_trinket_spawn_transform.position;
        }

        Transform pad = m_coin_button_pads[Random.Range(0, m_coin_button_pads.Length)];
        return pad.position;
    }

    // Remembers that the player has spawned the first prize type, the first time it happens.
    private void check_if_prize_spawned_for_first_time() {
        PrizeIndexData newest_prize = m_prizes_in_play_data[m_prizes_in_play_data.Count - 1];

        // FIRST_PRIZE_TYPE is compared with the collection's name. The flag is written only once,
        // because a missing key reads as the not-spawned value.
        if (newest_prize.m_collection_name == FIRST_PRIZE_TYPE &&
            PlayerPrefs.GetInt(HAS_PLAYER_SPAWNED_A_WATCH_SAVE_KEY, PLAYER_HAS_NOT_SPAWNED_A_WATCH_SAVE_VALUE) == PLAYER_HAS_NOT_SPAWNED_A_WATCH_SAVE_VALUE) {
            PlayerPrefs.SetInt(HAS_PLAYER_SPAWNED_A_WATCH_SAVE_KEY, PLAYER_HAS_SPAWNED_A_WATCH_SAVE_VALUE);
            PlayerPrefs.Save();
        }
    }

    // Saves the prizes in play: their collection, item index, position and rotation.
    private void save_prizes_in_play() {
        int num_saved = 0;

        // Walks both lists in step and stops at the shorter one.
        for (int i = 0; i < m_prizes_in_play.Count && i < m_prizes_in_play_data.Count; i++) {
            // Destroyed prizes compare equal to null in Unity and are skipped.
            if (m_prizes_in_play[i] == null) {
                continue;
            }

            Transform trinket_transform = m_prizes_in_play[i].transform;
            Vector3 euler_angles = trinket_transform.rotation.eulerAngles;

            PlayerPrefs.SetString(TRINKET_SET_SAVE_KEY + num_saved, m_prizes_in_play_data[i].m_collection_name);
            PlayerPrefs.SetInt(TRINKET_MEMBER_SAVE_KEY + num_saved, m_prizes_in_play_data[i].m_item_index);
            PlayerPrefs.SetFloat(TRINKET_POS_X_SAVE_KEY + num_saved, trinket_transform.position.x);
            PlayerPrefs.SetFloat(TRINKET_POS_Y_SAVE_KEY + num_saved, trinket_transform.position.y);
            PlayerPrefs.SetFloat(TRINKET_POS_Z_SAVE_KEY + num_saved, trinket_transform.position.z);
            PlayerPrefs.SetFloat(TRINKET_EULER_X_SAVE_KEY + num_saved, euler_angles.x);
            PlayerPrefs.SetFloat(TRINKET_EULER_Y_SAVE_KEY + num_saved, euler_angles.y);
            PlayerPrefs.SetFloat(TRINKET_EULER_Z_SAVE_KEY + num_saved, euler_angles.z);
            // Only saved prizes advance the index, so the keys stay 0 to n - 1. Three prizes with
            // the middle one destroyed are saved as 0 and 1, with a count of 2.
            num_saved++;
        }

        PlayerPrefs.SetInt(NUM_TRINKETS_SAVED_SAVE_KEY, num_saved);
        PlayerPrefs.Save();
    }

    // Puts the saved prizes back into play.
    private void spawn_stored_prizes() {
        int num_saved = PlayerPrefs.GetInt(NUM_TRINKETS_SAVED_SAVE_KEY, 0);

        for (int i = 0; i < num_saved; i++) {
            // Missing keys fall back to an empty name, slot 0 and 1.0 on every axis.
            string collection_name = PlayerPrefs.GetString(TRINKET_SET_SAVE_KEY + i, "");
            int item_index = PlayerPrefs.GetInt(TRINKET_MEMBER_SAVE_KEY + i, 0);

            Vector3 position = new Vector3(PlayerPrefs.GetFloat(TRINKET_POS_X_SAVE_KEY + i, DEFAULT_TRINKET_AXIS_POSITION),
                                           PlayerPrefs.GetFloat(TRINKET_POS_Y_SAVE_KEY + i, DEFAULT_TRINKET_AXIS_POSITION),
                                           PlayerPrefs.GetFloat(TRINKET_POS_Z_SAVE_KEY + i, DEFAULT_TRINKET_AXIS_POSITION));
            Vector3 euler_angles = new Vector3(PlayerPrefs.GetFloat(TRINKET_EULER_X_SAVE_KEY + i, DEFAULT_TRINKET_AXIS_EULER_ROTATION),
                                               PlayerPrefs.GetFloat(TRINKET_EULER_Y_SAVE_KEY + i, DEFAULT_TRINKET_AXIS_EULER_ROTATION),
                                               PlayerPrefs.GetFloat(TRINKET_EULER_Z_SAVE_KEY + i, DEFAULT_TRINKET_AXIS_EULER_ROTATION));

            foreach (Collection collection in m_collections) {
                // An entry whose name matches no collection, or whose slot is past that
                // collection's prefabs, is skipped without spawning anything.
                if (collection.name != collection_name || item_index >= collection.m_item_prefabs.Length) {
                    continue;
                }

                GameObject trinket = (GameObject)Instantiate(collection.m_item_prefabs[item_index], position, Quaternion.Euler(euler_angles));

                PrizeIndexData prize_data = new PrizeIndexData();
                prize_data.m_collection_name = collection_name;
                prize_data.m_item_index = item_index;

                m_prizes_in_play_data.Add(prize_data);
                m_prizes_in_play.Add(trinket);
                break;
            }
        }
    }

    #endregion // Public Methods
}
