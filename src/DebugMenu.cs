/*
 * Runs a debug menu on a UIMultiPopupList in which each table maps item labels to Action
 * callbacks, and a Stack keeps earlier tables. The fourteen parameters of init match the fourteen
 * system fields, which stay null until init sets them, so any menu action that needs a system
 * depends on init having run first. OnSelectionChange receives picks from the popup, and the many
 * private methods are the actions the tables point to.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;


public class DebugMenu : MonoBehaviour
{

	/// <summary>
	/// Reserved text for the back entry; no action label should equal it, because string comparison
	/// could not tell the two apart.
	/// </summary>
	private const string BACK_SELECTION = "[BACK]";

	[SerializeField] private UIMultiPopupList m_popup_list = null;
	private Dictionary<string, Action> m_function_dictionary = null;
	/// <summary>
	/// A non-generic Stack stores object, so each popped table must be cast back to
	/// Dictionary&lt;string, Action&gt;; a wrong cast throws InvalidCastException.
	/// </summary>
	private Stack m_table_stack;

	private string m_default_selection;
	private bool m_first_selection_change;

	private OfferWallManager m_offerwall_manager;
	private FlurryWrapper m_flurry_wrapper;
	private Progression m_progression;
	private BonusSystem m_bonus_system;
	private ProductSaleManager m_product_sale_manager;
	private ItemHandler m_item_handler;
	private Machine m_machine;
	private PuzzleManager m_puzzle_manager;
	private CollectionsManager m_collections_manager;
	private Spawner m_spawner;
	private ShakeSystem m_shake_system;
	private EarthquakeSystem m_earthquake_system;
	private DialogManager m_dialog_manager;
	private BonusItemSlideInButtonsManager m_bonus_item_slide_in_buttons;

	/// <summary>
	/// Unity creates MonoBehaviours itself and may run this constructor more than once and off the
	/// main thread in the editor, so it must not call Unity APIs.
	/// </summary>
	public DebugMenu()
	{
    }

	/// <summary>
	/// A static field shared by every DebugMenu and kept across scene loads; it is null until
	/// something assigns it.
	/// </summary>
	static DebugMenu s_instance = null;

    /// <summary>
    /// Calls to this method are removed from builds without UNITY_EDITOR, so the checks cost
    /// nothing on devices.
    /// </summary>
    [Conditional("UNITY_EDITOR")]
    private void validity_checks()
    {
    }
    
    /// <summary>
    /// Each parameter has a distinct type, so passing two systems in the wrong order fails to
    /// compile rather than storing one in the other's field.
    /// </summary>
    public void init(Progression progression, OfferWallManager offerwall_manager, FlurryWrapper flurry_wrapper, BonusSystem bonus_system, ItemHandler item_handler, Machine machine, ProductSaleManager product_sale_manager, PuzzleManager puzzle_manager, CollectionsManager collections_manager, Spawner spawner, ShakeSystem shake_system, EarthquakeSystem earthquake_system, DialogManager dialog_manager, BonusItemSlideInButtonsManager bonus_item_slide_in_buttons)
    {
        validity_checks();

        s_instance = this;

        m_progression = progression;
        m_offerwall_manager = offerwall_manager;
        m_flurry_wrapper = flurry_wrapper;
        m_bonus_system = bonus_system;
        m_item_handler = item_handler;
        m_machine = machine;
        m_product_sale_manager = product_sale_manager;
        m_puzzle_manager = puzzle_manager;
        m_collections_manager = collections_manager;
        m_spawner = spawner;
        m_shake_system = shake_system;
        m_earthquake_system = earthquake_system;
        m_dialog_manager = dialog_manager;
        m_bonus_item_slide_in_buttons = bonus_item_slide_in_buttons;

        m_table_stack = new Stack();

        return;
    } // init()
	
    public void set_main_menu()
    {
    }

	/// <summary>
	/// Public and taking the chosen item's text, the callback form NGUI popup lists use when they
	/// reach a method by name.
	/// </summary>
	public void OnSelectionChange(string selected_item_name)
	{
    }

    private void navigate_back()
	{
    }
    
    /// <summary>
    /// Takes the table to show; the parameterless open_menu below is a separate overload, chosen
    /// when no table is passed.
    /// </summary>
    private void open_menu(Dictionary<string, Action> function_dictionary)
    {
    }

    private void set_menu(Dictionary<string, Action> function_dictionary)
    {
    }
	
	private void open_menu()
	{
	}
	
	public void close_menu()
	{
	}
    
    private void ab_test_menu()
    {
    }

    private void set_bonus_system_version(int version)
    {
    }

    private void settings_menu()
    {		
    }

    private void toggle_fps_counter()
    {
    }

    private void resources_menu()
    {
    }

    private void effects_menu()
    {
    }

    private void puzzle_menu()
    {
    }

    private void gifts_menu()
    {
    }

    private void premium_items_menu()
    {
    }

    private void iap_menu()
    {
    }

    private void plugins_menu()
    {
    }

    private void system_menu()
    {
    }

    private void idle_interstitial()
    {
    }

    private void init_admob()
    {
    }

    private void create_banner()
    {
    }
    
    private void add_1_coin()
    {
    }
    
    private void add_10_coins()
    {
    }
    
    private void add_100_coins()
    {
    }
    
    private void add_10000_coins()
    {
    }

    private void add_100_xp()
    {
    }

    private void increase_level_by_1()
    {
    }

    private void increase_level_by_10()
    {
    }

    private void add_dozer_dollar()
    {
    }

    private void add_50_dozer_dollars()
    {
    }

    private void pulse_coin_counter()
    {
    }

    private void gutter_field()
    {
    }

    private void collect_field()
    {
    }

    private void random_prize()
    {
    }

    private void random_coin()
    {
    }
    
    private void spawn_giant_coin()
    {
    }

    private void coin_shower()
    {
    }

    private void force_1_coin()
    {
    }

    private void force_0_dozer_dollar()
    {
    }

    private void toggle_auto_coin_drop()
    {
    }

    private void unlock_all_prize_tiers()
    {
    }

    private void add_1_all_prizes()
    {
    }
    
    private void play_haven_interstitial()
    {
    }

    private void chartboost_interstitial()
    {
    }

    private void refresh_internal_banner()
    {
    }

    private void show_internal_banner()
    {
    }

    private void rate_us()
    {
    }

    private void coin_walls()
    {
    }

    private void silver_burst_effect()
    {
    }

    private void gift_coin_effect()
    {
    }

    private void add_gift()
    {
    }

    private void unlimited_gifting()
    {
    }

    private void force_1_gift_coin()
    {
    }

    private void add_1_gift_coin()
    {
    }

    private void add_10_gift_coins()
    {
    }

    private void purchase_remove_ads()
    {
    }

    private void reset_remove_ads_player_pref()
    {
    }
    
    private void show_offerwall_aarki()
    {
    }

    private void show_offerwall_tapjoy()
    {
    }

    private void begin_input_logging()
    {
    }

    private void end_input_logging()
    {
    }
    
    public void add_dozer_dollars_debug(int dollars)
    {
    }

    /// <summary>
    /// The int parameter caps a single grant at 2,147,483,647 coins.
    /// </summary>
    public void add_coins_debug(int coins)
    {
    }

    /// <summary>
    /// Static, so it runs without a DebugMenu instance; from here only static state such as
    /// s_instance can be reached.
    /// </summary>
    public static void apply_remove_ads_effect_debug()
    {
    }

    public static void reset_remove_ads_player_pref_debug()
    {
    }
    
    private void iap_show_starter_pack_a()
    {
    }

    private void iap_show_starter_pack_b()
    {
    }

    private void show_bonus_button(string button_identifier)
    {
        m_bonus_item_slide_in_buttons.show_bonus_button(button_identifier);
    }

    /// <summary>
    /// Calls are dropped wherever DEBUG is undefined, so callers need no preprocessor guard around
    /// them.
    /// </summary>
    [Conditional("DEBUG")]
    public void increment_puzzle_spawn_counters_debug()
    {
    }
}
