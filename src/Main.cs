/*
 * Builds the game at scene start and drives saving. Awake registers the shared services. Start
 * finds the Machine, creates the offer wall manager and the game speed, and then initializes every
 * system in an order that hands each one the systems it depends on. init() then wires the static
 * handlers, starts a session and loads the save. After the load it grants idle and interest coins,
 * starts the bonus system, hooks saving to pause and quit, sets up notifications, and starts a
 * repeating autosave timer. OnApplicationPause and OnApplicationQuit pass the engine's lifecycle
 * calls on to the global event list.
 */
using UnityEngine;
using System.Diagnostics;

public class Main : MonoBehaviour
{
	/// <summary>
	/// The game asks the engine for 60 frames per second.
	/// </summary>
	private const int APP_TARGET_FRAMERATE = 60;
	/// <summary>
	/// This is the period of the autosave timer. In init() the timer is given this interval and
	/// SaveGame.save is subscribed to its expiry.
	/// </summary>
	private const float SAVE_GAME_INTERVAL_SEC = 30.0f;

	/// <summary>
	/// The inventory item storage is initialized under this machine name.
	/// </summary>
	public const string DEFAULT_MACHINE_NAME = "RedBrick";

	[SerializeField] private State m_state;
	[SerializeField] private sGame m_s_game;
	[SerializeField] private LevelBonusManager m_level_bonus_manager;
	[SerializeField] private Progression m_progression;
	[SerializeField] private ItemHandler m_item_handler;
	[SerializeField] private ItemHandlerUI m_item_handler_ui;
	[SerializeField] private GameCenterItemHandler m_game_center_item_handler;
	[SerializeField] private Spawner m_spawner;
	[SerializeField] private PopupManager m_popup_manager;
	[SerializeField] private CollectionsManager m_collections_manager;
	[SerializeField] private CollectionsManagerUI m_collections_manager_ui;
	[SerializeField] private PuzzleManager m_puzzle_manager;
	[SerializeField] private PuzzleManagerUI m_puzzle_manager_ui;
	[SerializeField] private DebugMenu m_debug_menu;
	[SerializeField] private CaseStudyManager m_case_study_manager;
	[SerializeField] private Menus m_menus;
	[SerializeField] private CoinDozerMetricsHandler m_coin_dozer_metrics_handler;
	[SerializeField] private AdvertisingManager m_ad_manager;
	[SerializeField] private PhysicMaterialSettingsInitializer m_physic_material_settings_initializer;
	[SerializeField] private Transform m_item_bomb_explosion_target;
	[SerializeField] private Sound m_sound;
	[SerializeField] private DialogManager m_dialog_manager;
	[SerializeField] private GameCenterScript m_game_center_script;
	[SerializeField] private ProductSaleManager m_product_sale_manager;
	[SerializeField] private CoinDropSystem m_coin_drop_system;
	[SerializeField] private AdSystem m_ad_system;
	[SerializeField] private IAPHelper m_iap_helper;
	[SerializeField] private RegenManager m_regen_manager;
	[SerializeField] private ShakeSystem m_shake_system;
	[SerializeField] private EarthquakeSystem m_earthquake_system;
	[SerializeField] private BonusItemsManager m_bonus_item_manager;
	[SerializeField] private BonusItemSlideInButtonsManager m_bonus_item_button_manager;
	[SerializeField] private DisplayValueManager m_display_value_manager;
	[SerializeField] private VideoAdSystem m_video_ad_system;

	private Machine m_machine;
	private BonusSystem m_bonus_system;
	private OfferWallManager m_offer_wall_manager;
	private AnalyticsSamplerCoinDozer m_analytics_sampler;
	/// <summary>
	/// Update ticks this timer each frame, and init() starts it. Until then, ticking it has no
	/// effect on saving.
	/// </summary>
	private Timer m_save_game_timer = new Timer();
	private GameSpeed m_game_speed;

	private void Awake()
	{
		Application.targetFrameRate = APP_TARGET_FRAMERATE;

		// The services the systems look up with Service.Get
		BaseDialogManager base_dialog_manager = new BaseDialogManager();
		// The same BaseDialogManager object is registered under both its class and its interface,
		// so a lookup by either type returns one shared instance.
		Service.Set<BaseDialogManager>(base_dialog_manager);
		Service.Set<IDialogManager>(base_dialog_manager);
		Service.Set<NotificationQueueManager>(new NotificationQueueManager());
		Service.Set<ICPService>(new ICPService());
		Service.Set<IMatchboxService>(new MatchboxService());

		return;
	} // Awake()

	private void Start()
	{
		this.validity_checks();

		// FindObjectOfType returns the first active Machine in the scene, or null if there is
		// none. With null, the m_machine.init call below throws.
		this.m_machine = Object.FindObjectOfType<Machine>();
		this.m_analytics_sampler = this.GetComponent<AnalyticsSamplerCoinDozer>();
		this.m_offer_wall_manager = new OfferWallManagerCoinDozer();
		// The offer wall manager is published on GameState before the ad manager gets it, so code
		// reaching it through GameState sees the same object.
		GameState.game.m_offer_wall_manager = this.m_offer_wall_manager;
		this.m_ad_manager.initialize(this.m_offer_wall_manager);
		// The game speed's maximum comes from config, and init sets it up before the menus and the
		// game receive it.
		this.m_game_speed = new GameSpeed(ConfigData.ms_instance.m_game_speed_max);
		this.m_game_speed.init();

		this.m_dialog_manager.init(m_sound, m_state);
		this.m_menus.init(m_analytics_sampler.Flurry, m_puzzle_manager, m_dialog_manager, m_game_speed);
		this.m_sound.init();
		this.m_physic_material_settings_initializer.init();

		// new sgame stuff
		m_bonus_system = new BonusSystem();
		// A local alias of the found machine, used for the rest of Start.
		Machine machine = m_machine;
		// The machine is initialized before the bonus system, which takes the machine as a
		// dependency. The bonus system receives null for its third argument.
		m_machine.init(m_state.barrier_trigger_duration, m_bonus_system, m_coin_drop_system, m_bonus_item_manager, m_bonus_item_button_manager);
		m_bonus_system.init(machine, m_spawner, null, m_sound);

		// Metrics login moved here because of event dependecies
		this.m_coin_dozer_metrics_handler.initialize_analytics(m_analytics_sampler);
		// Analytics are set up before metrics because metrics register against the analytics
		// sampler.
		this.m_coin_dozer_metrics_handler.initialize_metrics(m_progression, m_item_handler);

		// The tutorial popup passed here is the component on the item handler's GameObject. init()
		// later initializes that same component.
		m_s_game.init(m_dialog_manager, m_spawner, m_regen_manager, m_item_handler, m_ad_system, m_game_speed, m_coin_drop_system, m_item_handler.GetComponent<TutorialPopup>(), machine);

		// The item handler is initialized with its progression and storage first. Its other
		// dependencies, including the bonus item collector, are registered in a separate call
		// right after.
		m_item_handler.init(m_progression, machine.getInventoryItemStorage(), m_bonus_system, machine, m_collections_manager);
		m_item_handler.register_dependencies(m_bonus_item_manager.Collector, m_bonus_system, m_spawner, m_shake_system);

		m_bonus_item_manager.init(machine, m_item_handler);
		// The machine's inventory storage is named with the default machine name and linked to the
		// bonus item collector and the puzzle manager.
		machine.getInventoryItemStorage().init(DEFAULT_MACHINE_NAME, m_bonus_item_manager.Collector, m_puzzle_manager);

		this.m_item_handler_ui.init(m_analytics_sampler.Flurry, m_progression);
		this.m_game_center_item_handler.init(m_item_handler);
		this.m_game_center_script.init(m_bonus_system, m_game_center_item_handler);
		this.m_collections_manager.init(m_spawner, m_puzzle_manager, m_bonus_system, m_item_handler, m_game_speed, m_dialog_manager);
		this.m_collections_manager_ui.init(m_analytics_sampler.Flurry,
										   m_progression,
										   m_collections_manager);
		CollectionsManagerUI.set_handlers(m_collections_manager, m_dialog_manager);
		// The earthquake system is initialized before the shake system because the shake system
		// takes it as a dependency.
		this.m_earthquake_system.init(m_spawner, machine.getInventoryItemStorage(), m_collections_manager);
		this.m_shake_system.init(m_spawner, machine.getInventoryItemStorage(), m_collections_manager, m_earthquake_system);
		this.m_coin_drop_system.init(m_dialog_manager, m_item_handler, m_item_handler_ui, machine, m_spawner, m_shake_system);
		this.m_ad_system.init(machine, m_shake_system);
		// The regen manager receives the level bonus manager here. That manager's own init only
		// runs later, in init().
		this.m_regen_manager.init(m_bonus_system, m_level_bonus_manager, m_item_handler);
		this.m_iap_helper.initialize(m_ad_system, m_dialog_manager);
		this.m_product_sale_manager.init(m_dialog_manager, null);
		this.m_video_ad_system.init(m_analytics_sampler.Flurry, m_item_handler);
		// The video ad system is handed to the offer wall manager only after its own init.
		this.m_offer_wall_manager.videoAdSystem = this.m_video_ad_system;

		// Item interfaces are registered only after every system they reference has been
		// initialized.
		this.create_item_interfaces(this.m_bonus_item_manager.Collector, machine.getInventoryItemStorage(), m_puzzle_manager);

		// One static coin value, read from the item handler, applies to all coins.
		Coin.ms_static_coin_value = this.m_item_handler.GetPrizeCoinValue();

		// Everything wired above must be in place before init() loads the save and starts play.
		this.init();

		// The debug menu is activated and wired only in debug builds. In other builds it stays as
		// the scene left it.
		if (UnityEngine.Debug.isDebugBuild == true)
		{
			this.m_debug_menu.gameObject.SetActive(true);
			this.m_debug_menu.init(m_progression, m_offer_wall_manager, m_analytics_sampler.Flurry, m_bonus_system, m_item_handler, machine, m_product_sale_manager, m_puzzle_manager, m_collections_manager, m_spawner, m_shake_system, m_earthquake_system, m_dialog_manager, m_bonus_item_button_manager);
		} // if(Debug.isDebugBuild)

		// Only the first entry of m_active_rollout is checked. Its start time is inclusive and its
		// end time exclusive. An empty array makes this line throw.
		bool withinActiveRollout = ConfigData.ms_instance.m_active_rollout[0].m_start_time <=
								   ConfigData.ms_instance.current_time &&
								   ConfigData.ms_instance.current_time < ConfigData.ms_instance.m_active_rollout[0].m_end_time;

		// Menus are enabled at once on every platform except Android. On Android, outside the
		// rollout window, a coroutine from ConfigData waits and is given the menus.
		if (withinActiveRollout == true || Application.platform != RuntimePlatform.Android)
		{
			this.m_menus.enabled = true;
		} // if
		else
		{
			this.StartCoroutine(ConfigData.ms_instance.wait_till_active_rollout(this.m_menus));
		} // else

		return;
	} // Start()

	[Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
		if (m_dialog_manager == null) { UnityEngine.Debug.LogError("Error: No dialog manager assigned in inspector"); }
		if (m_menus == null) { UnityEngine.Debug.LogError("Error: Menus script was null"); }
		if (m_sound == null) { UnityEngine.Debug.LogError("Error: Sound script was null"); }
		return;
	} // validity_checks()

	[Conditional("UNITY_EDITOR")]
	private void unit_tests()
	{
		return ;
	} // unit_tests

	private void Update()
	{
		// The autosave timer only advances here. At each expiry it calls SaveGame.save.
		this.m_save_game_timer.update();

		return;
	} // Update()

	// The engine tells of the application going to the background and coming back; the game's systems
	// hear it through the global event list: a pause ends the session, a resume starts a new one.
	private void OnApplicationPause(bool is_paused)
	{
		// A pause fires the pause event, which init() hooked to a save. A resume starts a new game
		// session first and then fires the resume event.
		if (is_paused == true)
		{
			EventManager.get_global_event_delegate_list().fire_event_on_application_pause_event(true);
		} // if
		else
		{
			this.m_s_game.start_new_session();
			EventManager.get_global_event_delegate_list().fire_event_on_application_resume_event(true);
		} // else

		return;
	} // OnApplicationPause()

	private void OnApplicationQuit()
	{
		// The force-quit event reaches on_quit_save_game_listener, which saves one last time.
		EventManager.get_global_event_delegate_list().fire_event_on_application_force_quit_event();

		return;
	} // OnApplicationQuit()

	private void init()
	{
		// State is initialized first because the calls below read its current state. That state is
		// used later to choose the sound and dialog.
		this.m_state.init(this.m_s_game, this.m_progression, m_item_handler, m_analytics_sampler);
		// Progression gets the level bonus manager before that manager's own init, three lines
		// below.
		this.m_progression.init(this.m_level_bonus_manager, this.m_offer_wall_manager);
		// The SKU style event fires after progression is set up and before the display values and
		// level bonuses are initialized.
		EventManager.get_global_event_delegate_list().fire_event_on_sku_style_set_event();
		this.m_display_value_manager.init(m_progression, m_item_handler, m_bonus_system, m_analytics_sampler, m_menus);
		this.m_level_bonus_manager.init(this.m_progression, this.m_spawner, this.m_machine);
		// These static setters give the scene's components their shared systems before the save is
		// loaded.
		NGUIInputBlocker.set_handlers(m_shake_system);
		NGUIBlockingCollider.set_handlers(m_shake_system);
		ItemBomb.set_handlers(m_shake_system);
		ItemBomb.set_explosion_target(m_item_bomb_explosion_target);
		BonusItemButton.set_handlers(m_dialog_manager, m_bonus_item_manager);
		BonusTestGiantCoin.init(m_collections_manager, m_machine.getInventoryItemStorage(), m_spawner);
		BonusTestPrizeBox.init(m_collections_manager);
		Collection.init_handlers(m_bonus_system, m_item_handler);
		CollectionsManagerDialog.set_handlers(m_collections_manager, m_collections_manager_ui);
		CoinCountPromptBinding.init(m_coin_drop_system);
		DialogInitOnEnable.set_handlers(m_dialog_manager);
		DialogOutOfCoins.init(m_dialog_manager, m_offer_wall_manager, m_analytics_sampler.Flurry);
		GamePausedPromptBinding.init(m_game_speed);
		TutorialPopup tutorial_popup = m_item_handler.GetComponent<TutorialPopup>();
		tutorial_popup.init(m_dialog_manager, m_item_handler, m_ad_system, m_game_speed, m_coin_drop_system, m_machine);
		// The tutorial sections get no object for the fifth argument and a new, empty lookup of
		// named objects.
		TutorialSection.set_handlers(m_item_handler, m_game_speed, m_coin_drop_system, m_machine, null, new System.Collections.Generic.Dictionary<string, GameObject>());
		IAPOfferActionCoins.set_handlers(m_item_handler);
		InputLogger.init(m_menus);
		OfferWallManagerCoinDozer.set_handlers(m_item_handler);
		OfferWallScreenUI.set_handlers(m_offer_wall_manager, m_item_handler);
		// The gift manager hears the Facebook requests from the start.
		GiftManager gift_manager = GiftManager.instance;
		OnClickBuyDozerDollars.init(m_dialog_manager);
		OnClickOpenDialog.init(m_dialog_manager);
		OnClickPayToSpawnPuzzlePiece.init(m_dialog_manager);
		OnClickPayToUnlockPuzzle.init(m_dialog_manager);
		OnClickUpgradePrizeTier.init(m_dialog_manager, m_collections_manager);
		PuzzleBoardSpawnCounter.init(m_bonus_system);
		SaveGame.init(m_bonus_system);
		PuzzleBoardSpawnTimer.init(m_puzzle_manager, m_spawner);
		RegenManagerUI.init(m_regen_manager, null);
		ScreenResourceLoader.set_handlers(m_dialog_manager);
		WelcomeScreen.init(m_regen_manager);
		URLData.init();

		// Orange is the drill type reported for achievements.
		GameCenterScript.set_drill_type_to_report(DrillFacility.type.Orange);

		// A session is started before the load. OnApplicationPause starts another one on each
		// resume.
		this.m_s_game.start_new_session();
		// Shop access starts off here.
		this.m_item_handler.ShopsCanBeAccessed = false;

		// Events have to be set up before the Load() call to make sure that the metrics from the loaded items get registered.
		this.m_s_game.play_count.save_to_json();

		// Item register should run before the call to the savegame load. Otherwise race conditions on
		// gift items and other items may happen on the item earned call.
		this.m_coin_dozer_metrics_handler.initialize();

		// The load comes after metrics registration and session start, so items earned during the
		// load are recorded.
		SaveGame.load();

		// The puzzle A/B case is read after the save is loaded.
		this.activate_puzzle_ab_cases();

		this.m_s_game.show_save_option_when_loading = false;

		// DEBUG V BLOCK
		if (SaveGame.Data.is_first_time_playing == true)
		{
			// On a first play, the music and sound preference keys are deleted, so the volume
			// falls back to its default.
			PlayerPrefs.DeleteKey(Sound.MUSIC_PLAYER_PREF_KEY);
			PlayerPrefs.DeleteKey(Sound.SOUND_PLAYER_PREF_KEY);
		}
		// DEBUG ^ BLOCK

		// Reward coins to the player immediately after the save game is loaded
		this.m_regen_manager.give_idle_coin_rewards();
		// Magnet interest coins are granted right after the idle regen coins, both based on the
		// loaded save.
		this.m_item_handler.grant_magnet_interest_coins();

		// The bonus system starts only after the load and the coin rewards, using the loaded
		// state.
		m_bonus_system.start(m_state);

		// The sound and dialog are chosen from the state as it stands after the load.
		m_sound.play_sound_for_state(m_state.CurrentState, Sound.PlayAction.start);
		m_dialog_manager.display_dialog(m_state.CurrentState);

		// Saving is hooked to both pause and forced quit, so every trip to the background writes
		// the save.
		EventManager.get_global_event_delegate_list().on_application_pause_event += this.on_pause_save_game_listener;
		EventManager.get_global_event_delegate_list().on_application_force_quit_event += this.on_quit_save_game_listener;

		this.m_ad_system.initialize_ad_if_player_can_see_ads();
		// The notification classes get their regen manager before the regen manager checks
		// notification scheduling on the next line.
		this.initialize_notifications();
		this.m_regen_manager.check_regen_notification_scheduling(true);

		// The main-init event tells listeners that setup is complete and hands them the game
		// speed.
		EventManager.get_global_event_delegate_list().fire_event_on_main_init_event(m_game_speed);
		CoinDozerSessionManager.send_post_init_event();

		// See PlayerCrash.cs for more details why we need this
		PlayerPrefs.SetInt(PlayerCrash.LATEST_ITERATION_OF_COIN_DOZER_THAT_WAS_RUN_BY_PLAYER_PREFS_KEY, P31.ApplicationInfo.BuildNumber);

		// The autosave timer is given 30 seconds and started. SaveGame.save is called at each
		// expiry.
		this.m_save_game_timer.set_in_seconds(SAVE_GAME_INTERVAL_SEC);
		this.m_save_game_timer.start(true);
		this.m_save_game_timer.subscribe_expiration_listener(SaveGame.save);

		// This flag is set on every run, so the push prompt is asked for again on the following
		// run.
		PlayerPrefs.SetInt(NotificationsManager.SHOULD_PROMPT_FOR_PUSH_NOTIFICATIONS_ON_NEXT_RUN_PLAYER_PREF_KEY, 1);

		NGUIBlockingCollider.Instance.init();

		// On each start the tutorial takes the player to the section still to play
		tutorial_popup.awake_tutorial_popup();

		return ;
	} // init()

	/// <summary>
	/// The session flag the event passes is not used. Every pause saves.
	/// </summary>
	private void on_pause_save_game_listener(bool start_new_session)
	{
		SaveGame.save();

		return;
	} // on_pause_save_game_listener()

	private void on_quit_save_game_listener()
	{
		SaveGame.save();

		return;
	} // on_quit_save_game_listener()

	/// <summary>
	/// Registers the item handler's interfaces: display and earning interfaces first, then the
	/// bonus item interfaces, then the puzzle card interface.
	/// </summary>
	private void create_item_interfaces(ItemCollector item_collector, ItemStorage item_storage, PuzzleManager puzzle_manager)
	{
		PopupNonCollectibleItem non_collectible_popup = m_popup_manager.get_popup_prefab<PopupNonCollectibleItem>();
		PopupCollectibleItem collectible_popup = m_popup_manager.get_popup_prefab<PopupCollectibleItem>();

		// The flag interface wraps a new PopupNonCollectibleItem built from the popup manager's
		// prefab, while the collectible interface takes its prefab directly.
		m_item_handler.AddInterface(new ItemInterfaceForFlag(new PopupNonCollectibleItem(non_collectible_popup)));
		m_item_handler.AddInterface(new ItemInterfaceForCollectibleItem(collectible_popup));
		m_item_handler.AddInterface(new EarnableItemInterface());
		m_item_handler.AddInterface(new AutodropperItemInterface());
		m_item_handler.AddInterface(new ItemInterfaceForDozerDollars());

		// Bonus item interfaces
		m_item_handler.AddInterface(new DrillItemInterface(item_collector, item_storage.drills));
		m_item_handler.AddInterface(new MagnetItemInterface(item_collector, item_storage.magnets));

		// Puzzle interface
		m_item_handler.AddInterface(new PuzzleCardInterface(puzzle_manager));

		return;
	} // create_item_interfaces()

	private void activate_puzzle_ab_cases()
	{
		// Case 0 activates the puzzles and initializes their UI. Any other case deactivates the
		// puzzles and leaves their UI uninitialized.
		int puzzle_ab_test_index = AbTestManager.get_case(AbTestManager.Experiment.puzzle_carnival);

		if (puzzle_ab_test_index == 0)
		{
			this.m_puzzle_manager.activate();
			this.m_puzzle_manager_ui.init(m_puzzle_manager, m_sound, m_dialog_manager, m_menus, m_popup_manager);
		}
		else
		{
			this.m_puzzle_manager.Deactivate();
		} // if-else

		return;
	} // activate_puzzle_ab_cases()

	private void initialize_notifications()
	{
		// NotificationsManager and PowerHourManager are both looked up on Main's own GameObject.
		NotificationsManager notifications_manager = this.GetComponent<NotificationsManager>();
		PowerHourNotification.initialize(this.GetComponent<PowerHourManager>(), this.m_regen_manager, notifications_manager);
		// DayNotification and MaxRegenNotification keep the regen manager in a static field and
		// log an error if initialize is called a second time.
		DayNotification.initialize(this.m_regen_manager);
		MaxRegenNotification.initialize(m_regen_manager);

		return;
	} // initialize_notifications()
} // public class Main : MonoBehaviour
