/*
 * Acts as screen-level glue for the collections. It holds bindable flags for the prize-button
 * particles and the reward popup, initializes the collection display list and opens the
 * collections dialog on a given collection. It also counts shown tier-unlock popups and offers
 * sharing when a bonus level changes. The manager and the dialog manager are static and must be
 * set through set_handlers or init before the popup methods run.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public class CollectionsManagerUI : MonoBehaviour {
    #region EZData Properties

    /// <summary>
    /// Static EZData properties are shared by every instance; the setters below only write to them.
    /// </summary>
    private static readonly EZData.Property<bool> _privatePrizeButtonParticlesActiveProperty =
        new EZData.Property<bool>("_privatePrizeButtonParticlesActive", false);

    private static readonly EZData.Property<bool> _privateRewardUnlockedPopupActiveProperty =
        new EZData.Property<bool>("_privateRewardUnlockedPopupActive", false);

    private static readonly EZData.Property<string> _privateRewardUnlockedPopupTextProperty =
        new EZData.Property<string>("_privateRewardUnlockedPopupText", "");

    /// <summary>
    /// When set, players are not sent from the main menu to the collections dialog.
    /// </summary>
    private static bool s_ignore_player_redirects = false;
    #endregion


    #region Constants

    private const float MAX_DELTA_Y_FOR_BUTTON_PRESS = 11.0f;

    private const float REWARD_UNLOCK_DELAY_DEFAULT = 0.45f;
    private const float REWARD_UNLOCK_DELAY_IPHONE = 1.75f;

    private const float REWARD_UNLOCKED_POPUP_DELAY_DEFAULT = 0.35f;
    private const float REWARD_UNLOCKED_POPUP_DELAY_IPHONE = 1.25f;

    private const float REWARD_UNLOCKED_SOUND_FX_DELAY_DEFAULT = 0.25f;
    private const float REWARD_UNLOCKED_SOUND_FX_DELAY_IPHONE = 1.13f;

    private const float REWARD_UNLOCKED_TIER_SWITCH_DELAY_DEFAULT = 0.25f;
    private const float REWARD_UNLOCKED_TIER_SWITCH_DELAY_IPHONE = 2.15f;

    private const float REWARD_UNLOCKED_FINAL_DELAY = 0.4f;

    private const float TRINKET_RECEIVED_PRIZE_BUTTON_PARTICLES_DURATION = 2.0f;

    private const float SELECTED_LOCK_BOX_Z_OFFSET = 0.001f;

    private const double TIER_POPUP_COOLDOWN_DAYS = 6.0;
    #endregion // Constants
    private static CollectionsManager s_collections_manager;

    [SerializeField] private GameObject m_unlock_tier_popup_dialog;

    private static DialogManager s_dialog_manager = null;
    /// <summary>
    /// Each trinket received takes one off, and the pop effect plays only while more remain.
    /// </summary>
    private int m_prizes_received_queue;
    private bool m_display_lists_setup;

    #region EZData Properties Implementation

    // === Methods === //
    public static bool PrizeButtonParticlesActive { set { _privatePrizeButtonParticlesActiveProperty.SetValue(value); } }

    public static bool RewardUnlockedPopupActive { set { _privateRewardUnlockedPopupActiveProperty.SetValue(value); } }

    public static string RewardUnlockedPopupText { set { _privateRewardUnlockedPopupTextProperty.SetValue(value); } }

    public static bool IgnorePlayerRedirects { set { s_ignore_player_redirects = value; } }

    #endregion

    #region MVVMI Properties

    // Local is already defined in NGUI
    private readonly EZData.Property<GameObject> _privateSelectedPrizePrefabProperty =
        new EZData.Property<GameObject>("_privateSelectedPrefabProperty", null);
    /// <summary>
    /// Per-instance properties, unlike the static ones above.
    /// </summary>
    public GameObject SelectedPrizePrefab { set { _privateSelectedPrizePrefabProperty.SetValue(value); } }

    private readonly EZData.Property<bool> _privateShowInfoBoxProperty =
        new EZData.Property<bool>("_privateShowInfoBoxProperty", false);
    public bool ShowInfoBox { set { _privateShowInfoBoxProperty.SetValue(value); } }

    private readonly EZData.Property<bool> _privateIsPrizeSelectedProperty =
        new EZData.Property<bool>("_privateIsPrizeSelectedProperty", false);
    public bool IsPrizeSelected { set { _privateIsPrizeSelectedProperty.SetValue(value); } }

    private readonly EZData.Property<bool> _privateIsTierSelectedProperty =
        new EZData.Property<bool>("_privateIsTierSelectedProperty", false);
    public bool IsTierSelected { set { _privateIsTierSelectedProperty.SetValue(value); } }
    #endregion // MVVMI Properties

    #region Public Methods

    public static void set_handlers(CollectionsManager collections_manager, DialogManager dialog_manager) {
        s_collections_manager = collections_manager;
        s_dialog_manager = dialog_manager;
    }

    /// <summary>
    /// Stores the manager for the static methods, checks the popup field in the editor and sets up
    /// the display list.
    /// </summary>
    public void init(FlurryWrapper flurry_wrapper, Progression progression, CollectionsManager collections_manager) {
        s_collections_manager = collections_manager;

        validity_checks();

        init_collection_display_lists(collections_manager.get_collections());
    }

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    private void validity_checks() {
        DebugDispatch.assert(m_unlock_tier_popup_dialog != null, "m_unlock_tier_popup_dialog was NULL");
    }

    public void init_collection_display_lists(Collection[] collections) {
        CollectionDisplayList display_list = GetComponent<CollectionDisplayList>();
        // The CollectionDisplayList must sit on this same object.
        display_list.init(collections);

        m_display_lists_setup = true;
    }

    // NGUI Callback, used to trigger events when a prize is dropped into the tree hollow, for example.
    private void on_trinket_received_listener() {
        // Unsubscribes at once, so one subscription handles one trinket.
        CollectionsManager.on_trinket_received_event -= on_trinket_received_listener;

        m_prizes_received_queue--;

        // While trinkets are still pending, each collection's name is broadcast to the children to
        // play its pop effect.
        if (m_prizes_received_queue > 0) {
            Collection[] collections = s_collections_manager.get_collections();
            foreach (Collection collection in collections) {
                GJCommonFunctions.broadcast_message_to_children("play_btn_fx_collection_pop", collection.GetComponent<CollectionDisplayInfo>().collection_name);
            }
        }
    }

    public void show_popup_for_bonus_button_hit(Collection collection) {
        // Does nothing unless the collections dialog is accessible in the settings or already
        // showing.
        if (!PlayerDataManager.getSettings().collections_manager_accessible.value && !s_dialog_manager.is_showing(PromptTypes.COLLECTION_MANAGER)) {
            return;
        }

        Player player = GameState.user_player();
        // A missing player, an automated player, or any player while redirects are ignored stays
        // on the current screen.
        if (player && !player.automated && !s_ignore_player_redirects) {
            GJCommonFunctions.replace_main_menu_with_dialog(PromptTypes.COLLECTION_MANAGER);
        }

        Collection[] collections = s_collections_manager.get_collections();
        foreach (Collection col in collections) {
            // Only opens the dialog for a collection this manager owns, matched by reference.
            if (collection != col) {
                continue;
            }

            GameState.get_dialog_manager().show(PromptTypes.COLLECTION_MANAGER);
            // Selects the collection by name in the dialog found by its tag.
            GameObject.FindGameObjectWithTag("CollectionsCallbackHolder").GetComponent<CollectionsManagerDialog>().fire_on_prize_name_button_clicked(collection.name);
            break;
        }
    }

    public void show_unlock_tiers_popup(Collection collection) {
        // Only counts the popup: the metric goes up by one and is saved.
        SmartValue<int> did_player_unlock_extra_tiers = 
            MetricsTracker.Instance.load_smart_value(SmartDictionary.MetricsIdentifier.TrinketTiersUnlockedCount);

        did_player_unlock_extra_tiers.set_with_metrics(did_player_unlock_extra_tiers.Value + 1, true);

        did_player_unlock_extra_tiers.do_save();
    }

    // Accessed by dialog that lists trinkets.
    public void on_prize_bonus_level_changed_listener(string prize_line_name, int tier_before, int tier_now) {
        // Leaving bonus level 3, for any level, offers the share prompt with the new level.
        if (tier_before == 3) {
            ShareHandler.present_tier_skip_fb_share_with_popup(tier_now);
        }

        // Going from 5 to 6 offers the restart prompt only when every prize of every collection
        // has a count of at least 1.
        if (tier_before == 5 && tier_now == 6) {
            Collection[] collections = s_collections_manager.get_collections();
            bool all_maxed = true;
            foreach (Collection collection in collections) {
                GameObject[] prizes = collection.m_item_prefabs;
                for (int i = 0; i < prizes.Length; ++i) {
                    if (collection.get_prize_count((uint)i) <= 0) {
                        all_maxed = false;
                        // The break only leaves this collection's loop, and all_maxed stays false
                        // for the rest.
                        break;
                    }
                }
            }
            
            if (all_maxed) {
                ShareHandler.present_tier_skip_awarded_fb_restart_with_popup(6);
            }
        }
    }

    #endregion // Public Methods
}
