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
	private bool m_fps_counter_visible = false;
	private bool m_auto_coin_drop_on = false;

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

        // The popup starts on the menu's title and lists the main menu
        m_default_selection = m_popup_list.textLabel.text;
        m_first_selection_change = true;
        m_popup_list.eventReceiver = gameObject;
        set_main_menu();
    }

    // The level bonus of the type, given now.
    private void give_level_bonus_debug(LevelBonus.Type bonus_type)
    {
        foreach (LevelBonus level_bonus in FindObjectsOfType<LevelBonus>())
        {
            if (level_bonus.BonusType == bonus_type)
            {
                level_bonus.give_bonus();
                return;
            }
        }
    }
	
    public void set_main_menu()
    {
        Dictionary<string, Action> main_menu = new Dictionary<string, Action>();
        main_menu.Add("Resources", resources_menu);
        main_menu.Add("Effects", effects_menu);
        main_menu.Add("Puzzles", puzzle_menu);
        main_menu.Add("Gifts", gifts_menu);
        main_menu.Add("Premium Items", premium_items_menu);
        main_menu.Add("IAP", iap_menu);
        main_menu.Add("Plugins", plugins_menu);
        main_menu.Add("Settings", settings_menu);
        main_menu.Add("A/B Tests", ab_test_menu);
        main_menu.Add("System", system_menu);
        main_menu.Add("Close", close_menu);

        m_table_stack.Clear();
        set_menu(main_menu);
    }

	/// <summary>
	/// Public and taking the chosen item's text, the callback form NGUI popup lists use when they
	/// reach a method by name.
	/// </summary>
	public void OnSelectionChange(string selected_item_name)
	{
        // The popup's first selection is the one it starts with; the default selection is the menu's title
        if (m_first_selection_change)
        {
            m_first_selection_change = false;
            return;
        }

        if (selected_item_name == m_default_selection)
        {
            return;
        }

        if (selected_item_name == BACK_SELECTION)
        {
            navigate_back();
        }
        else if (m_function_dictionary.ContainsKey(selected_item_name))
        {
            m_function_dictionary[selected_item_name]();
        }

        // Back to the title, so that the same entry can be chosen again
        m_popup_list.selection = m_default_selection;
    }

    private void navigate_back()
	{
        if (m_table_stack.Count > 0)
        {
            set_menu((Dictionary<string, Action>)m_table_stack.Pop());
        }
    }
    
    /// <summary>
    /// Takes the table to show; the parameterless open_menu below is a separate overload, chosen
    /// when no table is passed.
    /// </summary>
    private void open_menu(Dictionary<string, Action> function_dictionary)
    {
        m_table_stack.Push(m_function_dictionary);
        set_menu(function_dictionary);
    }

    private void set_menu(Dictionary<string, Action> function_dictionary)
    {
        m_function_dictionary = function_dictionary;

        List<string> items = new List<string>(function_dictionary.Keys);
        if (m_table_stack.Count > 0)
        {
            items.Add(BACK_SELECTION);
        }
        m_popup_list.items = items;
        m_popup_list.selection = m_default_selection;
    }
	
	private void open_menu()
	{
        m_popup_list.Open();
	}
	
	public void close_menu()
	{
        m_popup_list.Close();
        set_main_menu();
	}
    
    private void ab_test_menu()
    {
        Dictionary<string, Action> menu = new Dictionary<string, Action>();
        menu.Add("Bonus System Version 1", () => set_bonus_system_version(BonusSystem.BONUS_SYSTEM_VERSION_1));
        menu.Add("Bonus System Version 2", () => set_bonus_system_version(BonusSystem.BONUS_SYSTEM_VERSION_2));
        open_menu(menu);
    }

    private void set_bonus_system_version(int version)
    {
        m_bonus_system.Version = version;
        m_bonus_system.debug_log_bonus_system_values();
    }

    private void settings_menu()
    {
        Dictionary<string, Action> menu = new Dictionary<string, Action>();
        menu.Add("Toggle FPS Counter", toggle_fps_counter);
        menu.Add("Begin Input Logging", begin_input_logging);
        menu.Add("End Input Logging", end_input_logging);
        open_menu(menu);
    }

    private void toggle_fps_counter()
    {
        m_fps_counter_visible = !m_fps_counter_visible;
        FindObjectOfType<DebugSystem>().FPSCounterVisible = m_fps_counter_visible;
    }

    private void resources_menu()
    {
        Dictionary<string, Action> menu = new Dictionary<string, Action>();
        menu.Add("Add 1 Coin", add_1_coin);
        menu.Add("Add 10 Coins", add_10_coins);
        menu.Add("Add 100 Coins", add_100_coins);
        menu.Add("Add 10000 Coins", add_10000_coins);
        menu.Add("Force 1 Coin", force_1_coin);
        menu.Add("Add 100 XP", add_100_xp);
        menu.Add("Level +1", increase_level_by_1);
        menu.Add("Level +10", increase_level_by_10);
        menu.Add("Add 1 Dozer Dollar", add_dozer_dollar);
        menu.Add("Add 50 Dozer Dollars", add_50_dozer_dollars);
        menu.Add("Force 0 Dozer Dollars", force_0_dozer_dollar);
        menu.Add("Add 1 Gift Coin", add_1_gift_coin);
        menu.Add("Add 10 Gift Coins", add_10_gift_coins);
        menu.Add("Force 1 Gift Coin", force_1_gift_coin);
        open_menu(menu);
    }

    private void effects_menu()
    {
        Dictionary<string, Action> menu = new Dictionary<string, Action>();
        menu.Add("Pulse Coin Counter", pulse_coin_counter);
        menu.Add("Coin Walls", coin_walls);
        menu.Add("Coin Shower", coin_shower);
        menu.Add("Giant Coin", spawn_giant_coin);
        menu.Add("Silver Burst", silver_burst_effect);
        menu.Add("Gift Coin", gift_coin_effect);
        menu.Add("Random Prize", random_prize);
        menu.Add("Random Coin", random_coin);
        menu.Add("Collect Field", collect_field);
        menu.Add("Gutter Field", gutter_field);
        menu.Add("Toggle Auto Coin Drop", toggle_auto_coin_drop);
        open_menu(menu);
    }

    private void puzzle_menu()
    {
        Dictionary<string, Action> menu = new Dictionary<string, Action>();
        menu.Add("Increment Spawn Counters", () => increment_puzzle_spawn_counters_debug());
        open_menu(menu);
    }

    private void gifts_menu()
    {
        Dictionary<string, Action> menu = new Dictionary<string, Action>();
        menu.Add("Add Gift", add_gift);
        menu.Add("Unlimited Gifting", unlimited_gifting);
        open_menu(menu);
    }

    private void premium_items_menu()
    {
        Dictionary<string, Action> menu = new Dictionary<string, Action>();
        menu.Add("Show Drill Button", () => show_bonus_button("Drill"));
        menu.Add("Show Magnet Button", () => show_bonus_button("Magnet"));
        open_menu(menu);
    }

    private void iap_menu()
    {
        Dictionary<string, Action> menu = new Dictionary<string, Action>();
        menu.Add("Purchase Remove Ads", purchase_remove_ads);
        menu.Add("Reset Remove Ads", reset_remove_ads_player_pref);
        menu.Add("Starter Pack A", iap_show_starter_pack_a);
        menu.Add("Starter Pack B", iap_show_starter_pack_b);
        menu.Add("Activate Sale", () => m_product_sale_manager.activate_sale_now_debug());
        menu.Add("Deactivate Sales", () => m_product_sale_manager.deactivate_all_sales_now_debug());
        open_menu(menu);
    }

    private void plugins_menu()
    {
        Dictionary<string, Action> menu = new Dictionary<string, Action>();
        menu.Add("Idle Interstitial", idle_interstitial);
        menu.Add("Init AdMob", init_admob);
        menu.Add("Create Banner", create_banner);
        menu.Add("PlayHaven Interstitial", play_haven_interstitial);
        menu.Add("Chartboost Interstitial", chartboost_interstitial);
        menu.Add("Refresh Internal Banner", refresh_internal_banner);
        menu.Add("Show Internal Banner", show_internal_banner);
        menu.Add("Rate Us", rate_us);
        menu.Add("Offerwall Aarki", show_offerwall_aarki);
        menu.Add("Offerwall Tapjoy", show_offerwall_tapjoy);
        open_menu(menu);
    }

    private void system_menu()
    {
        Dictionary<string, Action> menu = new Dictionary<string, Action>();
        menu.Add("Save Game", SaveGame.save);
        menu.Add("Log Bonus System", () => m_bonus_system.debug_log_bonus_system_values());
        menu.Add("Shake", () => m_shake_system.do_shake_effect(ShakeSystem.ShakeLevel.Medium));
        menu.Add("Earthquake", m_earthquake_system.do_earthquake_effect);
        open_menu(menu);
    }

    private void idle_interstitial()
    {
        AdSystem.instance.show_idle_interstitial_debug();
    }

    private void init_admob()
    {
        FindObjectOfType<AdMobScript>().init_admob_debug();
    }

    private void create_banner()
    {
        AdMobScript.create_banner_debug();
    }
    
    private void add_1_coin()
    {
        add_coins_debug(1);
    }
    
    private void add_10_coins()
    {
        add_coins_debug(10);
    }
    
    private void add_100_coins()
    {
        add_coins_debug(100);
    }
    
    private void add_10000_coins()
    {
        add_coins_debug(10000);
    }

    private void add_100_xp()
    {
        m_progression.add_xp(100, false);
    }

    private void increase_level_by_1()
    {
        increase_level_debug(1);
    }

    private void increase_level_by_10()
    {
        increase_level_debug(10);
    }

    // Each level in turn gets the XP its next level needs.
    private void increase_level_debug(int num_levels)
    {
        for (int i = 0; i < num_levels; ++i)
        {
            m_progression.add_xp(Progression.NextLevelXPRequirement - Progression.CurrentXP, false);
        }
    }

    private void add_dozer_dollar()
    {
        add_dozer_dollars_debug(1);
    }

    private void add_50_dozer_dollars()
    {
        add_dozer_dollars_debug(50);
    }

    private void pulse_coin_counter()
    {
        DisplayValueManager.pulse_coin_counter();
    }

    private void gutter_field()
    {
        m_item_handler.gutter_all_game_field_objects_debug();
    }

    private void collect_field()
    {
        m_item_handler.collect_all_gameplay_objects_on_field_debug();
    }

    private void random_prize()
    {
        Collection[] collections = m_collections_manager.get_collections();
        Collection collection = collections[UnityEngine.Random.Range(0, collections.Length)];
        m_collections_manager.trinket_received(collection.spawn_trinket(CollectionsManager.PrizeSpawnType.DebugCheat));
    }

    private void random_coin()
    {
        // A coin of a random type on the board, over the machine
        Array coin_types = Enum.GetValues(typeof(Coin.Type));
        Coin coin = ((GameObject)Instantiate(Resources.Load<GameObject>("GoldCoin"), m_machine.transform.position, Quaternion.identity)).GetComponent<Coin>();
        coin._type = (Coin.Type)coin_types.GetValue(UnityEngine.Random.Range(1, coin_types.Length));
        coin.init(false);
        m_machine.getInventoryItemStorage().add_item_collectable(coin);
    }
    
    private void spawn_giant_coin()
    {
        give_level_bonus_debug(LevelBonus.Type.GiantCoin);
    }

    private void coin_shower()
    {
        give_level_bonus_debug(LevelBonus.Type.CoinShower);
    }

    private void force_1_coin()
    {
        m_item_handler.pop_up_coin_income(ItemHandler.CoinIncome - ItemStorage.coins_to_cents(1));
    }

    private void force_0_dozer_dollar()
    {
        add_dozer_dollars_debug(-DozerDollarManager.DozerDollars);
    }

    private void toggle_auto_coin_drop()
    {
        m_auto_coin_drop_on = !m_auto_coin_drop_on;
        m_machine.IsAutodropOn = m_auto_coin_drop_on;
    }

    private void unlock_all_prize_tiers()
    {
        m_collections_manager.unlock_all_prize_tiers_debug();
    }

    private void add_1_all_prizes()
    {
        m_collections_manager.give_all_prizes_debug(1);
    }
    
    private void play_haven_interstitial()
    {
        AdSystem.instance.show_playhaven_content_internal_debug();
    }

    private void chartboost_interstitial()
    {
        AdSystem.instance.show_chartboost_interstitial_debug();
    }

    private void refresh_internal_banner()
    {
        AdSystem.instance.goto_next_internal_ad();
    }

    private void show_internal_banner()
    {
        AdSystem.instance.set_internal_ad_active(true);
    }

    private void rate_us()
    {
        AdSystem.instance.show_rate_us_dialog();
    }

    private void coin_walls()
    {
        give_level_bonus_debug(LevelBonus.Type.CoinWall);
        m_machine.raise_walls();
    }

    private void silver_burst_effect()
    {
        give_level_bonus_debug(LevelBonus.Type.SilverBurst);
    }

    private void gift_coin_effect()
    {
        give_level_bonus_debug(LevelBonus.Type.GiftCoin);
    }

    private void add_gift()
    {
        GiftManager.instance.add_gift_debug();
    }

    private void unlimited_gifting()
    {
        GiftManager.instance.enable_unlimited_gifting_debug();
    }

    private void force_1_gift_coin()
    {
        m_item_handler.subtract_gift_coin_from_player(ItemHandler.GiftCoinAmount - 1);
    }

    private void add_1_gift_coin()
    {
        m_item_handler.add_gift_coin_to_player(1);
    }

    private void add_10_gift_coins()
    {
        m_item_handler.add_gift_coin_to_player(10);
    }

    private void purchase_remove_ads()
    {
        // Through the store, as the player buys it
        FindObjectOfType<IAPHelper>().on_remove_ads_button_click();
    }

    private void reset_remove_ads_player_pref()
    {
        reset_remove_ads_player_pref_debug();
    }
    
    private void show_offerwall_aarki()
    {
        m_offerwall_manager.set_default_provider(OfferWallProviders.Aarki);
        m_offerwall_manager.show_offerwall();
    }

    private void show_offerwall_tapjoy()
    {
        m_offerwall_manager.set_default_provider(OfferWallProviders.TapJoy);
        m_offerwall_manager.show_offerwall();
    }

    private void begin_input_logging()
    {
        InputLogger.begin_logging();
    }

    private void end_input_logging()
    {
        InputLogger.end_logging();
    }
    
    public void add_dozer_dollars_debug(int dollars)
    {
        DozerDollarManager.instance.add_dozer_dollars(dollars, DozerDollarManager.EarnType.DebugCheat, "DebugMenu");
    }

    /// <summary>
    /// The int parameter caps a single grant at 2,147,483,647 coins.
    /// </summary>
    public void add_coins_debug(int coins)
    {
        m_item_handler.add_coin_to_player(ItemStorage.coins_to_cents(coins), "DebugMenu");
    }

    /// <summary>
    /// Static, so it runs without a DebugMenu instance; from here only static state such as
    /// s_instance can be reached.
    /// </summary>
    public static void apply_remove_ads_effect_debug()
    {
        // The ads follow the remove ads purchase as saved
        IAPHelper.refresh_remove_ads_purchased_ui();
        IAPHelper.refresh_remove_ads_button_visibility();
    }

    public static void reset_remove_ads_player_pref_debug()
    {
        PlayerPrefs.DeleteKey(IAPOfferActionRemoveAds.REMOVE_ADS_PURCHASED_PLAYER_PREF_KEY);
        apply_remove_ads_effect_debug();
    }
    
    private void iap_show_starter_pack_a()
    {
        FindObjectOfType<IAPHelper>().on_starter_pack_button_click();
    }

    private void iap_show_starter_pack_b()
    {
        m_product_sale_manager.force_1_minute_sale();
        FindObjectOfType<IAPHelper>().on_starter_pack_button_click();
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
        foreach (PuzzleBoardSpawnCounter counter in FindObjectsOfType<PuzzleBoardSpawnCounter>())
        {
            counter.increment_debug();
        }
    }
}
