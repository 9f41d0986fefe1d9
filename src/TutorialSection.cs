/*
 * Steps through a serialized list of tutorial screens. activate_tutorial_in_section turns on the
 * entry at m_current_tutorial_index, applies its flags (pause, input lock, prize spinning, extra
 * objects) and subscribes the listeners that either re-run activation or close the section. The
 * coin-land, coin-collected and prize-collected listeners remove themselves before activating
 * again. Closing goes through deactivate_tutorials_in_section, which hides every screen in the
 * section. set_handlers must fill the shared statics before any activation, because they are used
 * without null checks when an entry's flags need them.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class TutorialSection : MonoBehaviour {
    // Serializable Class to hold the ability to assign objects from the inspector
    [System.Serializable]
    private class TutorialDescription {
        public GameObject   m_tutorial_screen_object;
        public bool         m_pause_while_active;
        public bool         m_disable_scrolling_while_active;
        public bool         m_spin_prizes;
        public bool         m_close_after_coin_drop;
        /// <summary>
        /// ScreenType.INVALID means no screen-change close. Any other value subscribes
        /// on_after_screen_change_listener, which closes the whole section on the next reported
        /// screen change whatever the target screen is.
        /// </summary>
        public ScreenType   m_close_after_change_to_screen;
        public bool         m_activate_after_coin_land;
        public bool         m_activate_after_coin_collected;
        public bool         m_activate_after_prize_collected;
        /// <summary>
        /// A non-empty name here, or m_disable_scrolling_while_active, passes true for the TUTORIAL
        /// reason to TouchInputController.set_input_enable; otherwise false is passed.
        /// </summary>
        public string       m_collection_to_scroll_to_on_activate;
        public bool         m_go_to_main_after_dismiss;
        public int          m_coins_gained_on_dismiss;
        public string[]     m_additional_objects_to_enable;
        public string[]     m_additional_objects_to_disable;
    }

	//================= Serialized Member Variables =================
	
	// Serialized variable to allow for filling out information about game setup / ui for the tutorial
	[SerializeField] private TutorialDescription[] m_tutorial_objects;

    // Serialized variable to allow for placing in common objects shared across all tutorials, such as touch input controller and list of collection pages
    [SerializeField] private GameObject[] m_common_objects;
    [SerializeField] private GameObject[] m_non_ipad_objects;
    /// <summary>
    /// set_ipad_objects_active reads entry 1 when the NewScatterDesign experiment is on, so this
    /// array then needs at least two entries.
    /// </summary>
    [SerializeField] private GameObject[] m_ipad_objects;

    // The machine objects shown while the section runs.
    [SerializeField] public GameObject m_tutorial_machine_objects;

	//================= Private Member Variables =================

	private int m_current_tutorial_index;
    /// <summary>
    /// False until the first successful activation, so the first screen shown never locks the prize
    /// controls.
    /// </summary>
    private bool m_screen_activated = false;

    // Set by the tutorial popup that opens the section.
    private Machine m_machine = null;
    private TutorialPopup m_tutorial_popup = null;
    private AdSystem m_ad_system = null;
    private bool m_coin_shop_tip = false;
    private bool m_coin_shop_tutorial_redirect = false;

    public Machine machine { get { return m_machine; } set { m_machine = value; } }
    public TutorialPopup tutorialPopup { get { return m_tutorial_popup; } set { m_tutorial_popup = value; } }
    public AdSystem adSystem { get { return m_ad_system; } set { m_ad_system = value; } }
    public bool coinShopTip { get { return m_coin_shop_tip; } set { m_coin_shop_tip = value; } }
    public bool coinShopTutorialRedirect { get { return m_coin_shop_tutorial_redirect; } set { m_coin_shop_tutorial_redirect = value; } }

    //================= Static Member Variables =================

    // Constant Tutorial Settings
    private static GameSpeed s_game_speed;
    private static ItemHandler s_item_handler;
    private static CoinDropSystem s_coin_drop_system = null;
    private static ResourceLoader s_prizes_screen_loader = null;

    // Static Mapping of Additional Tutorial Objects
    private static Dictionary<string,GameObject> s_additional_tutorial_objects_mapping;
    // To indicate that the prize value should be scrolled while this tutorial is visible
    public static bool IsPrizeRotating { get; private set; }

    // Machine const reference
    private static Machine s_machine = null;
	
	public static void set_handlers(ItemHandler item_handler, GameSpeed game_speed, CoinDropSystem coin_drop_system, Machine machine, ResourceLoader prizes_screen_loader, Dictionary<string,GameObject> additional_tutorial_objects) {
        s_game_speed = game_speed;
        s_item_handler = item_handler;
        s_coin_drop_system = coin_drop_system;
        s_machine = machine;
        s_prizes_screen_loader = prizes_screen_loader;
        s_additional_tutorial_objects_mapping = additional_tutorial_objects;
	}

    /// <summary>
    /// Enabling runs before disabling, so a key listed in both arrays ends up inactive.
    /// </summary>
    private void enable_and_disable_objects_for_current_tutorial(TutorialDescription current_tutorial) {
        if(current_tutorial.m_additional_objects_to_enable != null) {
            for(int i = 0; i < current_tutorial.m_additional_objects_to_enable.Length; i++) {
                string key = current_tutorial.m_additional_objects_to_enable[i];
                if(s_additional_tutorial_objects_mapping.ContainsKey(key) == false) {
                    Debug.LogError("Failed to find " + key + " in additional tutorial objects mapping");
                    continue;
                }
                s_additional_tutorial_objects_mapping[key].SetActive(true);
            }
        }
        if(current_tutorial.m_additional_objects_to_disable != null) {
            for(int i = 0; i < current_tutorial.m_additional_objects_to_disable.Length; i++) {
                string key = current_tutorial.m_additional_objects_to_disable[i];
                if(s_additional_tutorial_objects_mapping.ContainsKey(key) == false) {
                    Debug.LogError("Failed to find " + key + " in additional tutorial objects mapping");
                    continue;
                }
                s_additional_tutorial_objects_mapping[key].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Hides every screen in the section, not only the current one; a screen that paused the game
    /// lets it run again.
    /// </summary>
    private void deactivate_tutorials_in_section() {
        for (int i = 0; i < this.m_tutorial_objects.Length; i++) {
            if (!ReferenceEquals(this.m_tutorial_objects[i].m_tutorial_screen_object, null) && this.m_tutorial_objects[i].m_tutorial_screen_object.activeSelf) {
                this.m_tutorial_objects[i].m_tutorial_screen_object.SetActive(false);
                if (this.m_tutorial_objects[i].m_pause_while_active) {
                    s_game_speed.resume_default_game_speed();
                }
            }
        }
        TouchInputController.set_input_enable(TouchInputController.DisableReasons.TUTORIAL, true);
    }

    // A section closed before its end (the Menu closes every dialog) hides its screens as it goes.
    private void OnDestroy() {
        this.deactivate_tutorials_in_section();
    }

	// Function to initialize first tutorial, assumes the intro tutorial is the beginning of the game.
	private void activate_tutorial_in_section() {
        // An index past the end closes the section by hiding every screen.
        if(m_current_tutorial_index < this.m_tutorial_objects.Length) {
            TutorialDescription current_tutorial            = this.m_tutorial_objects[this.m_current_tutorial_index];

            // A missing screen object is logged and nothing else happens: no flags apply and no
            // listeners subscribe.
            if (current_tutorial.m_tutorial_screen_object == null) {
                Debug.LogError("Null Tutorial at index " + this.m_current_tutorial_index);

                return;
            }

            current_tutorial.m_tutorial_screen_object.SetActive(true);
            this.enable_and_disable_objects_for_current_tutorial(current_tutorial);
            if(current_tutorial.m_close_after_coin_drop) {
                // Each activation of such an entry adds another subscription; the listener hides
                // the section and switches to MAIN once all coins have dropped.
                s_coin_drop_system.on_all_coins_dropped_event += this.coin_drop_event_listener;
            }
            ScreenType screen_to_change_to_after_close = current_tutorial.m_close_after_change_to_screen;
            if(screen_to_change_to_after_close != ScreenType.Invalid) {
                Menus.on_after_screen_change_event += on_after_screen_change_listener;
            }
            // The three activate-after flags subscribe one-shot listeners that remove themselves
            // and then call this method again.
            if(current_tutorial.m_activate_after_coin_land) {
                s_coin_drop_system.on_collectible_landed_event += this.coin_land_event_listener;
            }
            if(current_tutorial.m_activate_after_coin_collected) {
                ItemHandler.on_coin_collected_event += this.coin_collected_event_listener;
            }
            if(current_tutorial.m_activate_after_prize_collected) {
                ItemHandler.on_prize_collected_event += this.prize_collected_event_listener;
            }
            if(current_tutorial.m_pause_while_active) {
                s_game_speed.pause();
            }
            if(current_tutorial.m_disable_scrolling_while_active && this.m_screen_activated) { //If the screen has been activated, we know that tutorials are not on the coin collect screen and should unlock third column
                if (s_prizes_screen_loader != null && s_prizes_screen_loader.screen != null) {
                    PrizeBonusController prize_controller = s_prizes_screen_loader.screen.GetComponentInChildren<PrizeBonusController>(true);
                    if (prize_controller != null)
                    {
                        prize_controller.controls_locked = true;
                    }
                }
            }
            // Unlike the lock above, this dereferences s_prizes_screen_loader.screen and its
            // PrizeBonusController with no null checks, so entries with m_spin_prizes need the
            // prizes screen loaded. ROTATE_VALUES is static, so it affects every
            // PrizeBonusGameView.
            if(current_tutorial.m_spin_prizes == true) {
                PrizeBonusGameView.ROTATE_VALUES = true;
                IsPrizeRotating = true;

                // Force the prizes to start rotating the values
                (s_prizes_screen_loader.screen.GetComponentInChildren<PrizeBonusController>(true)).startShimmer();
            }
            TouchInputController.set_input_enable(TouchInputController.DisableReasons.TUTORIAL, !string.IsNullOrEmpty(current_tutorial.m_collection_to_scroll_to_on_activate) || current_tutorial.m_disable_scrolling_while_active);
            m_screen_activated = true;
        } else {
            this.deactivate_tutorials_in_section();
        }
	}

    // Starts the section from its first tutorial screen.
    public void begin_section() {
        this.set_common_objects_active(true);
        this.m_current_tutorial_index = 0;
        this.activate_tutorial_in_section();
    }

    // A tap on the section dismisses the tutorial screen on show: the coins it gives are given, the game goes
    // back to its speed and, when asked, to the main screen; the next screen shows now or, when the one
    // dismissed waits for a coin to land or to be collected or for a prize, then. Past the last screen the
    // section is complete.
    private void OnClick() {
        if (this.m_current_tutorial_index >= this.m_tutorial_objects.Length) {
            return;
        }

        TutorialDescription current_tutorial = this.m_tutorial_objects[this.m_current_tutorial_index];
        current_tutorial.m_tutorial_screen_object.SetActive(false);

        if (current_tutorial.m_coins_gained_on_dismiss > 0) {
            s_item_handler.add_coin_to_player(ItemStorage.coins_to_cents(current_tutorial.m_coins_gained_on_dismiss), "Tutorial");
        }
        if (current_tutorial.m_pause_while_active) {
            s_game_speed.resume_default_game_speed();
        }
        if (current_tutorial.m_go_to_main_after_dismiss) {
            Menus.set_screen(ScreenType.Main, false);
        }

        this.m_current_tutorial_index++;
        if (this.m_current_tutorial_index >= this.m_tutorial_objects.Length) {
            this.deactivate_tutorials_in_section();
            this.set_common_objects_active(false);
            if (this.m_coin_shop_tip) {
                this.m_tutorial_popup.coin_shop_tutorial_screen_complete();
            }
            else {
                this.m_tutorial_popup.ftue_tutorial_screen_complete();
            }
        }
        else if (!current_tutorial.m_activate_after_coin_land && !current_tutorial.m_activate_after_coin_collected && !current_tutorial.m_activate_after_prize_collected) {
            this.activate_tutorial_in_section();
        }
    }

    private void coin_land_event_listener() {
        // Activate after coin land event
        s_coin_drop_system.on_collectible_landed_event -= this.coin_land_event_listener;
        this.activate_tutorial_in_section();
    }

    private void coin_collected_event_listener(Coin.Type arg1, int arg2, int arg3, bool arg4){
        // Activate after coin collected event
        ItemHandler.on_coin_collected_event -= this.coin_collected_event_listener;
        this.activate_tutorial_in_section();
    }

    private void prize_collected_event_listener(string arg1, int arg2, bool arg3) {
        //Activate after prize collected event
        ItemHandler.on_prize_collected_event -= this.prize_collected_event_listener;
        this.activate_tutorial_in_section();
    }

    private void coin_drop_event_listener() {
        this.set_no_close_on_coin_drop_for_all_tutorials();
        this.deactivate_tutorials_in_section();
        // ScreenType.MAIN is the only place where we have decided to allow coin drop dialogs.
        Menus.set_screen(ScreenType.Main, false);
    }
    

    private void on_before_screen_change_listener(ScreenType old_screen, ScreenType new_screen, bool screen_was_forced_to_changed) {
        // We will not allow coin drop dismiss dialogs from being initiated when the screen it not the default one (for now the main screen)
        this.set_no_close_on_coin_drop_for_all_tutorials();
    }

    
    /// <summary>
    /// Closes the whole section, marks the machine's tutorial inactive and turns the collectables
    /// tray's mini-collection particles back on; both lookups are null-checked.
    /// </summary>
    private void on_after_screen_change_listener(ScreenType old_screen, ScreenType new_screen, bool forced) {
        this.deactivate_tutorials_in_section();
        if (s_machine != null){
            s_machine.set_tutorial_active(false);
        }
        CollectablesTray collectable_tray = CollectablesTray.get_instance();
        if(collectable_tray != null) {
            collectable_tray.set_mini_collection_particles_active(true);
        }
    }

    // No tutorial of the section closes on a coin drop any more.
    private void set_no_close_on_coin_drop_for_all_tutorials() {
        for (int i = 0; i < this.m_tutorial_objects.Length; i++) {
            this.m_tutorial_objects[i].m_close_after_coin_drop = false;
        }

        s_coin_drop_system.on_all_coins_dropped_event -= this.coin_drop_event_listener;
    }

    private void set_common_objects_active(bool active) {
        for(int i = 0; i < this.m_common_objects.Length; i++) {
            this.m_common_objects[i].SetActive(active);
        }
    }
    
    /// <summary>
    /// Every non-iPad object is switched off; the iPad objects themselves are not switched on here.
    /// </summary>
    private void set_ipad_objects_active() {
        // Assumed that the objects will be spaced to be anchided to their positions (i.e last two objects being on the right side)
        for(int i = 0; i < this.m_non_ipad_objects.Length; i++) {
            this.m_non_ipad_objects[i].SetActive(false);
        }
        
        if(ExperimentWrapper.NewScatterDesign.isInExperiment) {
            //hide the ipad specific message, since we really only need one
            this.m_ipad_objects[1].SetActive(false);
        }
    }
}
