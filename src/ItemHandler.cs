/*
 * Credits what the machine's tray collects and its gutters catch. init hooks collect_via_collider
 * and gutter_via_collider to the Machine's collider actions, and each coin or prize found there
 * goes through process_coin_collected or process_prize_collected, which add income in cents, XP,
 * metrics, pending rewards and popups before the ItemCollector is told. Coin drops also feed two
 * multicoin bonus counters, a timed streak and a basic-coin count, both paid through
 * apply_coin_bonus within the stage's caps. register_dependencies and init must both run before
 * any item arrives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;
using static PlayHaven;

[RequireComponent(typeof(TutorialPopup))]
public partial class ItemHandler : MonoBehaviour 
{
	// CONSTs
	private const float MAX_DELAY_BETWEEN_COIN_BONUSES = 1f;
	
	/// <summary>
	/// Compared with the reward's type string in handle_playhaven_reward_listener to choose between
	/// coins and dozer dollars.
	/// </summary>
	private const string PLAYHAVEN_REWARD_COINS = "coins";
	private const string PLAYHAVEN_REWARD_DOZER_DOLLARS = "dozer_dollars";
	
	private const int MAX_TRINKETS_IN_PLAY = 2;
	private const int MAX_NON_SILVER_SPECIAL_COINS_IN_PLAY = 4;
	private const int TRINKET_DROP_INTERVAL = 3;
	private const int BASE_COIN_VALUE = 1;
	
	private const int HAS_SPAWNED_PRIZE_COUNT_MAX = 2;

	/// <summary>
	/// Basic-coin counts needed for the per-coin bonus: set_bonus_count_requirement picks 48 before
	/// any prize, 90 once a prize has been collected or the spawn counter reaches 2, and 40 holds
	/// only until init runs.
	/// </summary>
	private const int COIN_BONUS_REQUIREMENT_AFTER_HAS_SPAWNED_PRIZE_MAX_IPAD = 90;
	private const int COIN_BONUS_REQUIREMENT_IPAD = 48;
	private const int COIN_BONUS_REQUIREMENT_AFTER_GOT_PRIZE_ONCE = 90;
	private const int COIN_BONUS_REQUIREMENT = 40;	// changed the value from 35 to 40 for iPhone only; also up'ed the bonus count by 1

	private const string GOT_PRIZE_ONCE_SAVE_KEY = "got_prize_once";
	private const string SPAWNED_EVER_SAVE_KEY = "m_spawned_ever";
	
	private const string SPECIAL_DROP_COUNTER_SAVE_KEY = "special_drop_counter";
	
	private const float COIN_INCOME_PARTICLES_DURATION_IN_SEC = 3f;
	
	/// <summary>
	/// Per-frame batch size in coll_all_object_delay_process; 12 objects take three frames, as 5, 5
	/// and 2.
	/// </summary>
	private const int DEBUG_DELAYED_OBJECT_COLLECT_PER_FRAME = 5;
	
	/// <summary>
	/// One-based: index 2 of MULTICOIN_BONUS_INCREMENTS, 35 coins, is the streak needed in
	/// track_coin_drop_for_bonus.
	/// </summary>
	private const int MULTICOIN_BONUS_SILVER_THRESHOLD = 3;
	
	private const int COIN_TOTAL_THRESHOLD_FOR_GIANT_COIN_IPAD = 70;
	private const int COIN_TOTAL_THRESHOLD_FOR_GIANT_COIN = 60;
	private const int ADDITIONAL_COINS_EARNED_FROM_GIANT_COIN = 4;
	private const int ADDITIONAL_COINS_EARNED_FROM_GIANT_COIN_IPHONE = 7; // I just doubled coins from ipod version for test
	
	private const int SHAKE_POINTS_FOR_PRIZES = 90;
	
	private const string FALLBACK_VIDEO_AD_PLACEMENT_ID = "fallback_video_ad";
	
	/// <summary>
	/// Tier thresholds for apply_coin_bonus: any count under 15 is tier 0, 15 to 34 tier 1, 35 to
	/// 74 tier 2, 75 to 114 tier 3, and 115 or more tier 4.
	/// </summary>
	private static readonly int[] MULTICOIN_BONUS_INCREMENTS = {5, 15, 35, 75, 115};
	
	private static readonly int[] RIDE_PIECE_MULTICOIN_BONUS_INCREMENTS = {5, 15, 25, 35, 45, 55, 65, 75, 85, 95, 215};
	
	// -------------------------------------------------
	// EVENTS
	public static event System.Action<int, string> on_coin_updated_event = delegate{};
	public static event System.Action<Coin.Type, int, int, bool> on_coin_collected_event = delegate {};
	public static event System.Action<string, int, bool> on_prize_collected_event = delegate {};
	
	public static event System.Action<Coin.Type, int> on_coin_guttered_event = delegate {};
	public static event System.Action<string, int> on_prize_guttered_event = delegate {};
	
	public static event System.Action<SlotsItemTypes.trigger_time_travel_slot_type> on_time_travel_boost_triggered_event = delegate {};
	
	//===========================================================
	// PROPERTIES
	private static readonly EZData.Property<int> _privateCoinIncomeProperty = new EZData.Property<int>();
	/// <summary>
	/// Running income counted in cents of a coin; 100 make one coin when reported through
	/// on_coin_updated_event.
	/// </summary>
	public static int CoinIncome
	{
		get{ return _privateCoinIncomeProperty.Value; }
		private set{ _privateCoinIncomeProperty.Value = value; }
	}
	
	private static readonly EZData.Property<bool> _privateCoinTextDisplayProperty = new EZData.Property<bool>();
	public static bool CoinTextDisplay
	{
		get{ return _privateCoinTextDisplayProperty.Value; }
		private set{ _privateCoinTextDisplayProperty.Value = value; }
	}
	
	private static readonly EZData.Property<int> _privateGiftCoinAmountProperty = new EZData.Property<int>();
	public static int GiftCoinAmount
	{
		get{ return _privateGiftCoinAmountProperty.Value; }
		private set{ _privateGiftCoinAmountProperty.Value = value; }
	}
	
	private static readonly EZData.Property<bool> _privateCoinIncomeParticlesActiveProperty = new EZData.Property<bool>();
	public static bool CoinIncomeParticlesActive
	{
		get{ return _privateCoinIncomeParticlesActiveProperty.Value; }
		private set{ _privateCoinIncomeParticlesActiveProperty.Value = value; }
	}
	
	private static readonly EZData.Property<bool> _privateDozerDollarShopButtonParticlesActiveProperty = new EZData.Property<bool>();
	public static bool DozerDollarShopButtonParticlesActive
	{
		get{ return _privateDozerDollarShopButtonParticlesActiveProperty.Value; }
		private set{ _privateDozerDollarShopButtonParticlesActiveProperty.Value = value; }
	}
	
	private static readonly EZData.Property<bool> _privatePrizePopupActiveProperty = new EZData.Property<bool>();
	public static bool PrizePopupActive
	{
		get{ return _privatePrizePopupActiveProperty.Value; }
		private set{ _privatePrizePopupActiveProperty.Value = value; }
	}
	
	private static readonly EZData.Property<bool> _privateCoinPopupActiveProperty = new EZData.Property<bool>();
	public static bool CoinPopupActive
	{
		get{ return _privateCoinPopupActiveProperty.Value; }
		private set{ _privateCoinPopupActiveProperty.Value = value; }
	}
	
	private static readonly EZData.Property<bool> _privateDoubleCoinPopupActiveProperty = new EZData.Property<bool>();
	public static bool DoubleCoinPopupActive
	{
		get{ return _privateDoubleCoinPopupActiveProperty.Value; }
		private set{ _privateDoubleCoinPopupActiveProperty.Value = value; }
	}
	
	private static readonly EZData.Property<bool> _privateTripleCoinPopupActiveProperty = new EZData.Property<bool>();
	public static bool TripleCoinPopupActive
	{
		get{ return _privateTripleCoinPopupActiveProperty.Value; }
		private set{ _privateTripleCoinPopupActiveProperty.Value = value; }
	}
	
	private static readonly EZData.Property<bool> _privateCoinAttackPopupActiveProperty = new EZData.Property<bool>();
	public static bool CoinAttackPopupActive
	{
		get{ return _privateCoinAttackPopupActiveProperty.Value; }
		private set{ _privateCoinAttackPopupActiveProperty.Value = value; }
	}
	
	private static readonly EZData.Property<bool> _privateBlueCoinPopupActiveProperty = new EZData.Property<bool>();
	public static bool BlueCoinPopupActive
	{
		get{ return _privateBlueCoinPopupActiveProperty.Value; }
		private set{ _privateBlueCoinPopupActiveProperty.Value = value; }
	}
	
	private static readonly EZData.Property<bool> _privateRedCoinPopupActiveProperty = new EZData.Property<bool>();
	public static bool RedCoinPopupActive
	{
		get{ return _privateRedCoinPopupActiveProperty.Value; }
		private set{ _privateRedCoinPopupActiveProperty.Value = value; }
	}
	
	private static readonly EZData.Property<bool> _privateOrangeCoinPopupActiveProperty = new EZData.Property<bool>();
	public static bool OrangeCoinPopupActive
	{
		get{ return _privateOrangeCoinPopupActiveProperty.Value; }
		private set{ _privateOrangeCoinPopupActiveProperty.Value = value; }
	}
	
	private static readonly EZData.Property<bool> _privateSilverCoinPopupActiveProperty = new EZData.Property<bool>();
	public static bool SilverCoinPopupActive
	{
		get{ return _privateSilverCoinPopupActiveProperty.Value; }
		private set{ _privateSilverCoinPopupActiveProperty.Value = value; }
	}
	
	private static readonly EZData.Property<bool> _privateSilverBurstCoinPopupActiveProperty = new EZData.Property<bool>();
	public static bool SilverBurstCoinPopupActive
	{
		get{ return _privateSilverBurstCoinPopupActiveProperty.Value; }
		private set{ _privateSilverBurstCoinPopupActiveProperty.Value = value; }
	}
	
	private static readonly EZData.Property<bool> _privateTealCoinPopupActiveProperty = new EZData.Property<bool>();
	public static bool TealCoinPopupActive
	{
		get{ return _privateTealCoinPopupActiveProperty.Value; }
		private set{ _privateTealCoinPopupActiveProperty.Value = value; }
	}
	
	private static readonly EZData.Property<bool> _privateBonusXPPopupActiveProperty = new EZData.Property<bool>();
	public static bool BonusXPPopupActive
	{
		get{ return _privateBonusXPPopupActiveProperty.Value; }
		private set{ _privateBonusXPPopupActiveProperty.Value = value; }
	}
	
	//===========================================================
	// member variables
	[SerializeField] private GameObject m_fx_for_giant_coin_bonus_coins;
	/// <summary>
	/// Returned by GetPrizeCoinValue; defaults to BASE_COIN_VALUE, 1.
	/// </summary>
	[SerializeField] private int m_prize_coin_value = BASE_COIN_VALUE;
	/// <summary>
	/// Coins each magnet in storage earns per call of grant_magnet_interest_coins.
	/// </summary>
	[SerializeField] private int m_magnet_interest_coins = 1;
	
	//-----------------------------------------------------
	// modular components
	[SerializeField] private GameCenterItemHandler m_game_center_item_handler;
	
	/// <summary>
	/// Time of the last coin counted by track_coin_drop_for_bonus, not of the last bonus; a gap of
	/// a second or more between coins restarts the streak.
	/// </summary>
	private float m_time_of_last_coin_bonus = 0f;
	/// <summary>
	/// Coins in the current streak, not counting the coin that started it; compared with 35 in
	/// track_coin_drop_for_bonus.
	/// </summary>
	private int m_coins_dropped_since_last_bonus = 0;

	// used for the tutorial pop up
	private TutorialPopup m_tutorial_popup;
	
	// used for item selection and dropping
	// need to track the prize drop counter
	private int m_got_prize_once 		= 0;
	/// <summary>
	/// Counts prizes processed, saved and read back under the spawned-ever key; spawned_first_prize
	/// sets it to 1.
	/// </summary>
	private int m_has_ever_spawned_prize = 0;
	
	/// <summary>
	/// Basic coins since the last bonus, compared with m_bonus_count_requirement in
	/// determine_bonus_type.
	/// </summary>
	private int m_bonus_count = 0;
	private int m_bonus_count_requirement = COIN_BONUS_REQUIREMENT;
	
	private int m_pop_up_count = 0;
	
	private bool m_shops_can_be_accessed = true;
	
	// objects already counted as collected
	private HashSet<int> m_collected_object_ids = new HashSet<int>();
	
	private List<ItemInterface> m_item_interfaces = new List<ItemInterface>();
	
	//-----------------------------------------------------
	// Singleton references
	private Progression m_progression = null;
	/// <summary>
	/// Filled by register_dependencies and init; each is null until then.
	/// </summary>
	private ItemStorage m_item_storage = null;
	private ItemCollector m_item_collector = null;
	private BonusSystem m_bonus_system = null;
	private Machine m_machine = null;
	private CollectionsManager m_collections_manager = null;
	private Spawner m_spawner = null;
	private ShakeSystem m_shake_system = null;
	
	//===========================================================
	public bool ShopsCanBeAccessed
	{
		get { return m_shops_can_be_accessed; }
		set { m_shops_can_be_accessed = value; }
	}
	
	//===========================================================
	//
	//===========================================================
	[Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
		m_tutorial_popup = null;
	}
	
	//-----------------------------------------------------
	// COIN INCOME - POP UP
	public void pop_up_coin_income(int amount)
	{
		// Subtract from income right away
		CoinIncome -= amount;
		
		// Passing 0 adds nothing and only reports the new total to listeners.
		there_is_more_to_add_check(0);
	}
	
	//===========================================================
	// public functions
	//===========================================================
	public void register_dependencies(ItemCollector item_collector, BonusSystem bonus_system, Spawner spawner, ShakeSystem shake_system)
	{
		// Save reference
		m_item_collector = item_collector;
		// These references, with m_item_collector above, are used by the collect and gutter paths,
		// so this must run before items reach the tray or gutters.
		m_bonus_system = bonus_system;
		m_spawner = spawner;
		m_shake_system = shake_system;
	}
	
	public void init(Progression progression, ItemStorage item_storage, BonusSystem bonus_system, 
					 Machine machine, CollectionsManager collections_manager)
	{
		// Both saved prize flags are read before set_bonus_count_requirement runs, since the
		// requirement depends on them.
		m_progression = progression;
		
		CollectablesManager.init();
		
		// RequireComponent keeps a TutorialPopup on this object, so this lookup finds one.
		m_tutorial_popup = GetComponent<TutorialPopup>();
		
		m_item_storage = item_storage;
		
		// Save reference singletons
		m_machine = machine;
		m_collections_manager = collections_manager;
		
		// What the machine's tray collects and its gutters lose
		m_machine.on_collect_collider_event += collect_via_collider;
		// Both handlers are added with +=, so a second init would credit each item twice.
		m_machine.on_gutter_collider_event += gutter_via_collider;
		
		// set the status flag based on the save data
		m_got_prize_once = SaveLoad.load_int(GameSaveKeys.Application, name, GOT_PRIZE_ONCE_SAVE_KEY, 0);
		
		// update the m_has_ever_spawned_prize from the save data
		m_has_ever_spawned_prize = SaveLoad.load_int(GameSaveKeys.Application, name, SPAWNED_EVER_SAVE_KEY, m_has_ever_spawned_prize);
		
		// set the coin bonus requirement depending on the prize
		set_bonus_count_requirement();
		
		// load coin income state
		int coin_income = SaveLoad.load_int(PlayerProfile.instance.StorageKey, name, "coin_income", 0);
		// Gift coins come from the application key while income above came from the player
		// profile's storage key; save writes them back the same way.
		int gift_coin_amount = SaveLoad.load_int(GameSaveKeys.Application, name, "gift_coin_amount", 0);
		CoinIncome = coin_income;
		GiftCoinAmount = gift_coin_amount;
		
		// Reports whole coins, e.g. a saved income of 1250 cents shows as 12.
		on_coin_updated_event(ItemStorage.cents_to_coins(CoinIncome), "Load");
	}

	// saves the coin income state, under the keys init loads it from
	public void save()
	{
		// Mirrors init's keys; income earned since init is not kept until this runs.
		SaveLoad.save_int(CoinIncome, PlayerProfile.instance.StorageKey, name, "coin_income");
		SaveLoad.save_int(GiftCoinAmount, GameSaveKeys.Application, name, "gift_coin_amount");
	}

	// gets called by the prize spawning controller
	public void spawned_first_prize()
	{
		// Sets rather than increments, so a counter already at 2 or more drops back to 1; the
		// requirement is only recomputed when set_bonus_count_requirement next runs.
		m_has_ever_spawned_prize = 1;
	}

	// will set the values used for the bonus status count
	private void set_bonus_count_requirement()
	{
		// E.g. no prize collected yet and a spawn counter of 2 gives 90; a counter of 1 gives 48.
		if (m_got_prize_once != 0)
		{
			m_bonus_count_requirement = COIN_BONUS_REQUIREMENT_AFTER_GOT_PRIZE_ONCE;
		}
		else
		{
			if (m_has_ever_spawned_prize >= HAS_SPAWNED_PRIZE_COUNT_MAX)
			{
				m_bonus_count_requirement = COIN_BONUS_REQUIREMENT_AFTER_HAS_SPAWNED_PRIZE_MAX_IPAD;
			}
			else
			{
				m_bonus_count_requirement = COIN_BONUS_REQUIREMENT_IPAD;
			}
		}
	}


	//===========================================================
	//
	//===========================================================
	public void process_saved_prize_from_gutter(GameObject prize_gameobject)
	{
		// Rescued prizes get XP and counters but skip metrics, pending rewards, the popup and the
		// prize-attack counter.
		process_prize_collected(prize_gameobject, true);
	}
	
	//===========================================================
	//
	//===========================================================
	private void process_prize_collected(GameObject prize_gameobject, bool rescued_from_gutter = false)
	{
		// Do not process if the prize has already been marked as collected and vice versa
		bool collected_state = gutter_or_collect_state_debug_detect(prize_gameobject, rescued_from_gutter);
		// Only a rescue is stopped by an earlier credit: a prize first guttered and then rescued
		// returns here, while a repeated normal collection logs a warning and is credited again.
		if (rescued_from_gutter == true && collected_state == true) return;
		
		// XP of the prize
		m_progression.add_xp(Progression.prize_coin_xp, true);
		
		// Increment the m_has_ever_spawned_prize
		m_has_ever_spawned_prize++;
		// Saved on every prize, so the count survives restarts and feeds
		// set_bonus_count_requirement at init.
		SaveLoad.save_int(m_has_ever_spawned_prize, GameSaveKeys.Application, name, SPAWNED_EVER_SAVE_KEY);
		
		// Clear the progress counter
		special_drop_clear();
		
		// Store the m_got_prize_once value depending on status
		if (m_got_prize_once == 0)
		{
			// First prize only; this is what moves the requirement to 90, and later prizes leave
			// the flag as it is.
			m_got_prize_once = 1;
			SaveLoad.save_int(m_got_prize_once, GameSaveKeys.Application, name, GOT_PRIZE_ONCE_SAVE_KEY);
			
			// set the coin bonus requirement depending on the prize
			set_bonus_count_requirement();
		}
		
		// Send metrics
		ItemCollectablePrizeSpawningController script = prize_gameobject.GetComponent<ItemCollectablePrizeSpawningController>();
		if(script != null)
		{
			if(rescued_from_gutter == false)
			{
				// Prizes lying inside PuzzleManager.spot_hit are reported with a _special suffix
				// on their metrics id.
				if(PuzzleManager.spot_hit.Contains(prize_gameobject.transform.position))
				{
					Metrics.prize_collected(Prize.MetricsPrizeId[script.prize_data_scriptable_obj._group_id] + "_special");
				}
				else
				{
					Metrics.prize_collected(Prize.MetricsPrizeId[script.prize_data_scriptable_obj._group_id]);
				}
			}
		}
		
		// In the case of mach 5, the item is of ItemCollectablePuzzles type
		ItemCollectablePuzzle puzzle_script = prize_gameobject.GetComponent<ItemCollectablePuzzle>();
		if(puzzle_script != null)
		{
			if(rescued_from_gutter == false)
			{
				if(PuzzleManager.spot_hit.Contains(prize_gameobject.transform.position))
				{
					// Puzzle items are always reported under entry 0 of Prize.MetricsPrizeId.
					Metrics.prize_collected(Prize.MetricsPrizeId[0] + "_special");
				}
				else
				{
					Metrics.prize_collected(Prize.MetricsPrizeId[0]);
				}
			}
		}
		
		// Send metrics
		if ((script != null || puzzle_script != null) && !rescued_from_gutter)
		{
			// The pending reward records the prize's position at the moment of crediting.
			PendingRewards.Reward reward = new PendingRewards.Reward(PendingRewards.RewardType.PRIZE, prize_gameobject.transform.position);
			PendingRewards.add_reward(reward);
		}
		
		// play sound and speak phrase of the Prize collected
		if(rescued_from_gutter == false)
		{
			play_prize_message();
			
			// Prize attack
			PrizeAttackManager.instance.update_counter_after_collecting_prize();
		}
		// Runs on every path, rescued prizes included.
		Sound.instance.TurnDown(0.4f);
	}

	//===========================================================
	//
	//===========================================================
	public void add_coin_to_player(int amount, string description = null)
	{
		// amount is in cents, as grant_magnet_interest_coins shows by converting with
		// coins_to_cents.
		CoinIncome += amount;
		
		there_is_more_to_add_check(0, description);
	}
	
	//-----------------------------------------------------
	// Adds the amount still to add to the coin income and tells the listeners.
	private void there_is_more_to_add_check(int amount, string description = null)
	{
		// Zero or negative amounts add nothing, so callers that have already changed CoinIncome
		// pass 0 just to report it.
		if (amount > 0)
		{
			CoinIncome += amount;
		}
		
		// Integer division drops part coins: 250 cents reports as 2.
		on_coin_updated_event(ItemStorage.cents_to_coins(CoinIncome), description);
	}
	
	//-----------------------------------------------------
	// Value of one coin.
	public int GetPrizeCoinValue()
	{
		return m_prize_coin_value;
	}
	
	//-----------------------------------------------------
	// Each magnet in the item storage earns its interest coins.
	public void grant_magnet_interest_coins()
	{
		// Null until init has run.
		if (m_item_storage == null) return;
		
		// E.g. 3 magnets at 1 interest coin each give 3 coins, added as 300 cents.
		int interest_coins = m_item_storage.magnets.Count * m_magnet_interest_coins;
		if (interest_coins > 0)
		{
			add_coin_to_player(ItemStorage.coins_to_cents(interest_coins), "MagnetInterest");
		}
	}
	
	//-----------------------------------------------------
	public void AddInterface(ItemInterface item_interface)
	{
		m_item_interfaces.Add(item_interface);
	}
	
	//-----------------------------------------------------
	// The video ad could not be had: show an interstitial instead.
	public void play_fallback_video_ad()
	{
		AdSystem.instance.show_interstitial(FALLBACK_VIDEO_AD_PLACEMENT_ID, true);
	}
	
	//-----------------------------------------------------
	public void handle_trigger_time_travel_boost_for_slot_machine(SlotsItemTypes.trigger_time_travel_slot_type slot_type)
	{
		// Only forwards the slot type to on_time_travel_boost_triggered_event listeners.
		on_time_travel_boost_triggered_event(slot_type);
	}
	
	//-----------------------------------------------------
	public void add_gift_coin_to_player(int amount)
	{
		// Saved at once, unlike coin income, which waits for save.
		GiftCoinAmount += amount;
		SaveLoad.save_int(GiftCoinAmount, GameSaveKeys.Application, name, "gift_coin_amount");
		
		update_ui_gift_coin_amount_listener();
	}
	//-----------------------------------------------------
	public void subtract_gift_coin_from_player(int amount)
	{
		GiftCoinAmount -= amount;
		SaveLoad.save_int(GiftCoinAmount, GameSaveKeys.Application, name, "gift_coin_amount");
		
		update_ui_gift_coin_amount_listener();
	}
	//-----------------------------------------------------
	private void update_ui_gift_coin_amount_listener()
	{
	}

	//-----------------------------------------------------
	// XP a collected coin earns: basic coins, silver coins, the other special coins, and a silver burst its bonus XP.
	private int coin_xp(Coin coin_script)
	{
		// Copper, gold and diamond share the basic XP; a silver burst's XP is the first entry of
		// its bonuses, which must exist.
		switch (coin_script._type)
		{
			case Coin.Type.COPPER:
			case Coin.Type.GOLD:
			case Coin.Type.DIAMOND:
				return Progression.basic_coin_xp;
			case Coin.Type.SILVER:
				return Progression.silver_coin_xp;
			case Coin.Type.SILVER_BURST:
				return coin_script._bonuses[0];
			default:
				return Progression.special_non_silver_coin_xp;
		}
	}

	//-----------------------------------------------------
	private void track_coin_drop_for_bonus(Coin.Type coin_type)
	{
		// Counted before the time check, so the coin that ends a gap resets the streak to 0 and is
		// not itself counted; with coins under a second apart the count reaches 35 on the 36th
		// coin of the streak.
		m_coins_dropped_since_last_bonus += 1;
		
		// Check if it's stll within the time range
		if (Time.time - m_time_of_last_coin_bonus >= MAX_DELAY_BETWEEN_COIN_BONUSES)
		{
			// Out of time range, reset
			m_coins_dropped_since_last_bonus = 0;
		}
		// Stamped on every coin, so a streak lasts while no gap reaches a second; after a bonus
		// resets the count, 35 more coins are needed for the next one.
		m_time_of_last_coin_bonus = Time.time;
		
		// Check if it's time for a bonus
		// The count is different for normal and silver coins
		if (m_coins_dropped_since_last_bonus >= MULTICOIN_BONUS_INCREMENTS[MULTICOIN_BONUS_SILVER_THRESHOLD - 1])
		{
			// Play a bonus for this time directly
			play_coin_bonus(m_coins_dropped_since_last_bonus, coin_type);
		}
	}

	//-----------------------------------------------------
	private void play_coin_bonus(int count, Coin.Type coin_type)
	{
		// The first time the coin-bonus tutorial is due, the tutorial popup replaces the usual
		// bonus message; the bonus is paid either way.
		if (TutorialManager.instance.TutorialNeededToTrigger(GameSaveKeys.TUTORIAL_TRIGGER_COIN_BONUS)) 
		{
			// SFX
			Sound.instance.play_sfx(Sound.SoundFX.CreateSpecialCoin);
			
			// Pause the drop input and show pop
			m_tutorial_popup.set_animator(0.1f);
			TutorialManager.instance.trigger_tutorial(GameSaveKeys.TUTORIAL_TRIGGER_COIN_BONUS);
		} 
		else 
		{
			// Show normal coin bonus text, etc.
			play_special_message(coin_type);
		}
		
		// Apply bonus
		apply_coin_bonus(count);

		// Reset counter
		m_coins_dropped_since_last_bonus = 0;
		// Both counters reset here, so either kind of bonus also restarts the other's count.
		m_bonus_count = 0;
	}

	//-----------------------------------------------------
	public void pause_and_show_tip()
	{
		// The timer coroutine runs on this handler, so it stops if this object is deactivated.
		m_machine.pause(true);
		
		StartCoroutine(m_tutorial_popup.timer(GameSaveKeys.TUTORIAL_TRIGGER_COIN_BONUS, m_machine));
	}

	//-----------------------------------------------------
	public void reset_coin_popup_receiver()
	{
		// Clears the coin popup flags only; the prize and bonus XP popups are left as they are.
		CoinPopupActive 			= false;
		DoubleCoinPopupActive 		= false;
		TripleCoinPopupActive 		= false;
		CoinAttackPopupActive 		= false;
		
		BlueCoinPopupActive			= false;
		RedCoinPopupActive			= false;
		OrangeCoinPopupActive		= false;
		SilverCoinPopupActive		= false;
		SilverBurstCoinPopupActive	= false;
		TealCoinPopupActive			= false;
	}

	//-----------------------------------------------------
	// Display special text.
	public void play_special_message(Coin.Type coin_type)
	{
		reset_coin_popup_receiver();
		
		// Any type not listed falls back to the plain coin popup.
		switch (coin_type) {
			case Coin.Type.BLUE:
				BlueCoinPopupActive = true;
				break;
			case Coin.Type.RED:
				RedCoinPopupActive = true;
				break;
			case Coin.Type.ORANGE:
				OrangeCoinPopupActive = true;
				break;
			case Coin.Type.SILVER:
				SilverCoinPopupActive = true;
				break;
			case Coin.Type.SILVER_BURST:
				SilverBurstCoinPopupActive = true;
				break;
			case Coin.Type.TEAL:
				TealCoinPopupActive = true;
				break;
			default:
				CoinPopupActive = true;
				break;
		}
	}
	
	//-----------------------------------------------------
	// Apply the coin bonus.
	private void apply_coin_bonus(int count)
	{
		// Determine bonus type
		int bonus_Type = 0;
		// Walks tiers from the highest down and stops at the first threshold the count meets; tier
		// 0 needs no check. E.g. count 35 gives tier 2, count 80 tier 3, count 12 tier 0.
		for (int i = MULTICOIN_BONUS_INCREMENTS.Length - 1; i > 0; i--)
		{
			if (count >= MULTICOIN_BONUS_INCREMENTS[i])
			{
				bonus_Type = i;
				break;
			}
		}

		// Limit bonus income if the player managed to fill his final dumper
		bool has_reached_cap = false;
		StagesManager.StagesReward stage_reward = StagesManager.instance.get_stage_reward(m_machine.stage_id, m_machine.stage_no_str);
		// Each tier has its own income ceiling from the stage reward; income above it pays nothing
		// at all, neither coins nor the mentor criteria or dozer dollars below.
		switch (bonus_Type) {
			case 0: 
				if (CoinIncome > stage_reward.multicoin_bonus_minimum_1) 
					has_reached_cap = true;
				break;
			case 1: 
				if (CoinIncome > stage_reward.multicoin_bonus_minimum_2) 
					has_reached_cap = true;
				break;
			case 2: 
				if (CoinIncome > stage_reward.multicoin_bonus_minimum_3) 
					has_reached_cap = true;
				break;
			case 3: 
				if (CoinIncome > stage_reward.multicoin_bonus_minimum_4) 
					has_reached_cap = true;
				break;
			default:
				if (CoinIncome > stage_reward.multicoin_bonus_minimum_5) 
					has_reached_cap = true;
				break;
		}

		if (has_reached_cap == true) return;
		
		// Bonus amounts come from the stage reward and go straight to add_coin_to_player, which
		// counts cents.
		switch (bonus_Type) 
		{
		case 0:
			add_coin_to_player(stage_reward.multicoin_bonus_1, "MultiCoinBonus");
			
			// Each tier completes its own mentor criterion, from indicator4 for tier 0 to
			// indicator7 for tier 3; the top tier completes none.
			MentorsManager.instance.complete_criteria(MentorSaveKeys.CompletionCriteria.indicator4);
			break;
		case 1:
			add_coin_to_player(stage_reward.multicoin_bonus_2, "MultiCoinBonus");
			
			MentorsManager.instance.complete_criteria(MentorSaveKeys.CompletionCriteria.indicator5);
			break;
		case 2:
			add_coin_to_player(stage_reward.multicoin_bonus_3, "MultiCoinBonus");
			
			MentorsManager.instance.complete_criteria(MentorSaveKeys.CompletionCriteria.indicator6);
			break;
		case 3:
			add_coin_to_player(stage_reward.multicoin_bonus_4, "MultiCoinBonus");
			
			MentorsManager.instance.complete_criteria(MentorSaveKeys.CompletionCriteria.indicator7);
			
			// Tier 3 and above also give a dozer dollar: as a collection prize when that
			// collection can still earn one, otherwise through GiftManager's delayed grant with
			// argument 1, or 2 for the top tier.
			if (GiftManager.instance.collection_dozer_dollar_can_be_earned())
			{
				GiftManager.instance.try_to_earn_prize(GiftSaveKeys.Prizes.dozer_dollar);	// from 20 multicoin bonus
			}
			else
			{
				StartCoroutine(GiftManager.instance.delayed_give_and_graphic_dozer_dollar(1));	// new multicoin for first bonus in 20 min
			}
			break;
		default:
			add_coin_to_player(stage_reward.multicoin_bonus_5, "MultiCoinBonus");
			
			// if collection of dozer dollars is not complete, earn prize instead
			if (GiftManager.instance.collection_dozer_dollar_can_be_earned())
			{
				GiftManager.instance.try_to_earn_prize(GiftSaveKeys.Prizes.dozer_dollar);	// from 40 multicoin bonus
			}
			else
			{
				StartCoroutine(GiftManager.instance.delayed_give_and_graphic_dozer_dollar(2));	// new multicoin for second bonus in 20 min
			}
			break;
		}
	}

	//-----------------------------------------------------
	// This uses the m_bonus_count and determines what type of bonus was earned
	public void determine_bonus_type()
	{
		// Value resetting occurs after the bonus animation & sfx has ended
		if (m_bonus_count >= m_bonus_count_requirement)
		{
			// Reached with a count of at least the requirement, so 40, 48 or 90 coins give tier 2,
			// 2 or 3 in apply_coin_bonus; the coin type passed is the enum's default value.
			play_coin_bonus(m_bonus_count, default(Coin.Type));
		}
	}

	//===========================================================
	//
	//===========================================================
	public void process_saved_coin_from_gutter(Coin coin_script)
	{
		// Rescued coins still add income, XP and bonus counts but skip metrics, collections,
		// attack counters, special popups and combos.
		process_coin_collected(coin_script, true);
	}
	
	//===========================================================
	//
	//===========================================================
	private void process_coin_collected(Coin coin_script, bool rescued_from_gutter = false)
	{
		bool collected_state = gutter_or_collect_state_debug_detect(coin_script.gameObject, rescued_from_gutter);
		// As for prizes, only a rescue of an already credited coin stops here.
		if (rescued_from_gutter == true && collected_state == true) return;
		
		// Send metrics
		if(rescued_from_gutter == false)
		{
			Metrics.coin_collected(coin_script._type);
			
			// Unlock optional sequence
			SequencingManager.instance.unlock_coin_type(coin_script._type);
			
			PendingRewards.Reward reward = new PendingRewards.Reward(PendingRewards.RewardType.COIN, coin_script.gameObject.transform.position);
			PendingRewards.add_reward(reward);
			
			// Collections
			m_collections_manager.coin_collected(coin_script._type);
		}
		
		// Coin Value
		int coin_amount = ItemStorage.coin_script_to_cents(coin_script);
		
		// COIN ATTACK STUFF
		if(rescued_from_gutter == false)
		{
			// Both attack counters take the coin's value in cents.
			CoinAttackManager.instance.update_counter_after_collecting_coin(coin_amount);
		}
		
		// PRIZE ATTACK STUFF
		if(rescued_from_gutter == false)
		{
			PrizeAttackManager.instance.update_counter_after_collecting_coin(coin_amount);
		}
		
		// process the bonus points
		m_bonus_system.process_machine_coin(coin_script);
		
		// Before we destroy the gameobject, check for special coins and play sound al that
		track_coin_drop_for_bonus(coin_script._type);
		
		int coin_type_index = coin_script.get_type_index();	// so you don't have to remove break code between coin values anymore

		// comparison check for copper, gold, and diamond coins
		if (coin_type_index >= 1 && coin_type_index <= 3 || coin_type_index == 14)
		{
			// This uses the m_bonus_count and determines what type of bonus was earned
			if (!TutorialManager.instance.maintenance_started)
			{
				// determine_bonus_type runs before the increment, so with a requirement of 48 the
				// bonus comes on the 49th such coin, and the reset in play_coin_bonus then leaves
				// the count at 1 after this coin.
				determine_bonus_type();
			}
			
			// Counted even during maintenance, when no bonus is checked, so the count can pass the
			// requirement and pay on the first such coin after maintenance ends.
			m_bonus_count += 1;
		}

		// Income is added after the bonus checks, so the cap test in apply_coin_bonus sees the
		// income without this coin.
		there_is_more_to_add_check(coin_amount);
		
		// XP of the coin
		m_progression.add_xp(coin_xp(coin_script), true);

		// do not play special message or sound if you're rescuing from gutter
		if(rescued_from_gutter == false)
		{
			// Indices 4 to 7 and 13 show a colour popup; 8 shows the silver burst's bonus XP.
			switch (coin_type_index) 
			{
				// Play bonus message
				case 4: 
					// Blue, red, orange and silver also complete mentor criteria indicator8 to
					// indicator11; teal completes none.
					MentorsManager.instance.complete_criteria(MentorSaveKeys.CompletionCriteria.indicator8);
					play_special_message(Coin.Type.BLUE);
					break;
				case 5:
					MentorsManager.instance.complete_criteria(MentorSaveKeys.CompletionCriteria.indicator9);
					play_special_message(Coin.Type.RED);
					break;
				case 6: 
					MentorsManager.instance.complete_criteria(MentorSaveKeys.CompletionCriteria.indicator10);
					play_special_message(Coin.Type.ORANGE);
					break;
				case 7: 
					MentorsManager.instance.complete_criteria(MentorSaveKeys.CompletionCriteria.indicator11);
					play_special_message(Coin.Type.SILVER);
					break;
				case 8: 
					// Needs a child named XPPopupLocation with a BonusXPPopup component.
					transform.Find("XPPopupLocation").GetComponent<BonusXPPopup>().amount = coin_script._bonuses[0];
					BonusXPPopupActive = true;
					FeedbackManager.instance.silver_burst(coin_script.transform.position);
					break;
				case 13: 
					play_special_message(Coin.Type.TEAL);
					break;
			}
		}
		
		// CoinGrower and Spawner Disabling check
		m_machine.coin_collected_feedback(coin_script);
		
		if (TutorialManager.instance.maintenance_started == false) 
		{
			if (rescued_from_gutter == false)
			{
				// The combo grows only for tray coins outside maintenance, and its new count is
				// shown at the coin.
				GiftManager.instance.increment_combo_count();
				
				FeedbackManager.instance.show_combo(GiftManager.instance.combo_count, coin_script.transform.position);
			}
		}
		
		// Started for every coin, so several jam checks can be waiting at once.
		StartCoroutine(m_machine.prevent_balls_from_jamming_logic());
	}
	//===========================================================
	// Marks the object as collected; true when it was marked already.
	//===========================================================
	private bool gutter_or_collect_state_debug_detect(GameObject item_game_object, bool rescued_from_gutter)
	{
		// Instance IDs go into a set that nothing here clears; HashSet.Add returns false when the
		// ID is already present, which is the already-credited case.
		bool was_collected = !m_collected_object_ids.Add(item_game_object.GetInstanceID());
		
		if (was_collected && rescued_from_gutter == false)
		{
			Debug.LogWarning("ItemHandler: " + item_game_object.name + " was already collected");
		}
		
		return was_collected;
	}
	
	//===========================================================
	// Clears the progress counter toward the special drop.
	//===========================================================
	private void special_drop_clear()
	{
		// Writes 0 to the saved special drop counter rather than to a field, so the reset holds
		// across restarts.
		SaveLoad.save_int(0, GameSaveKeys.Application, name, SPECIAL_DROP_COUNTER_SAVE_KEY);
	}
	
	//===========================================================
	// Runs the trigger action on the objects, a few of them each frame.
	//===========================================================
	private IEnumerator coll_all_object_delay_process(List<GameObject> game_objects, Action<Collider> on_trigger_enter)
	{
		int processed_this_frame = 0;
		
		foreach (GameObject game_object in game_objects)
		{
			Collider object_collider = game_object.GetComponent<Collider>();
			// Objects without a collider are skipped but still count toward the batch.
			if (object_collider != null)
			{
				on_trigger_enter(object_collider);
			}
			
			processed_this_frame++;
			if (processed_this_frame >= DEBUG_DELAYED_OBJECT_COLLECT_PER_FRAME)
			{
				processed_this_frame = 0;
				yield return null;
			}
		}
	}
	
	//===========================================================
	//
	//===========================================================
	private void attach_special_fx_to_parent(GameObject parent, GameObject fx_prefab)
	{
		if (fx_prefab == null) return;
		
		// Check if one already exists
		Transform fx_transform;
		
		// An existing child with the prefab's name is reused instead of adding another copy.
		fx_transform = parent.transform.Find(fx_prefab.name);
		if (fx_transform == null)
		{
			// No existing FX
			fx_transform = (Instantiate(fx_prefab) as GameObject).transform;
			fx_transform.name = fx_prefab.name;
			fx_transform.parent = parent.transform;
			// Placed 0.4 above the parent's origin in its local space, unscaled and unrotated.
			fx_transform.localPosition = new Vector3(0f, 0.4f, 0f);
			fx_transform.localScale = new Vector3(1f, 1f, 1f);
			fx_transform.localRotation = Quaternion.identity;
			fx_transform.gameObject.SetActive(true);
		}
		else
		{
			// Deactivating then reactivating makes the child's components run OnDisable and
			// OnEnable again.
			fx_transform.gameObject.SetActive(false);
			fx_transform.gameObject.SetActive(true);
		}
	}
	
	//===========================================================
	//
	//===========================================================
	private void play_prize_message()
	{
		if (TutorialManager.instance.maintenance_started == false) 
		{
			// During maintenance no prize popup is shown.
			PrizePopupActive = true;
		}
	}
	
	//===========================================================
	//
	//===========================================================
	void Update()
	{
		//-----------------------------------------------------
		bool has_falling_gift = GiftManager.instance.falling_gift;
		
		// Copied every frame to both buttons, which then refresh from it.
		GiftButton.gifts_are_falling = has_falling_gift;
		GiftButton.instance.update_gifts();
		
		MoreButton.gifts_are_falling = has_falling_gift;
		MoreButton.instance.update_gifts();
	}

	public void handle_playhaven_reward_listener(int request_id, Reward reward)
	{
		int reward_quantity = reward.get_quantity();
		string reward_type = reward.get_type();
		// Coin rewards go straight to add_coin_to_player, so the quantity is taken as cents; any
		// other type is only logged as an error.
		if(reward_type.Equals(PLAYHAVEN_REWARD_COINS))
		{
			add_coin_to_player(reward_quantity);
		}
		else if(reward_type.Equals(PLAYHAVEN_REWARD_DOZER_DOLLARS))
		{
			GiftManager.instance.add_gift(reward_quantity, GiftSaveKeys.Prizes.dozer_dollar);
		}
		else
		{
			Debug.LogError(string.Format("Unknown Reward Type = {0}. Contact DevOps Dept.", reward_type));
		}
	}
	
	private void play_gutter_coin_effect()
	{
		Sound.instance.play_sfx(Sound.SoundFX.CoinSideDrop);
	}

	private void play_gutter_prize_effect()
	{
		Sound.instance.play_sfx(Sound.SoundFX.GutterPrize);
	}

	private void process_guttered_coin(Coin coin) 
	{
		// Update the item collector
		m_item_collector.gutter_item(coin);
	}

	private void process_guttered_prize(GameObject prize_game_object) 
	{
		// Update the item collector
		ItemCollectable item_collectable = prize_game_object.GetComponent<ItemCollectable>();
		if (item_collectable != null)
		{
			m_item_collector.gutter_item(item_collectable);
		}
	}

	//===========================================================
	//
	//===========================================================
	public void collect_via_collider(Collider other_collider)
	{
		GameObject other_game_object = other_collider.gameObject;

		//-----------------------------------------------------
		// C O I N
		Coin coin_script = other_game_object.GetComponent<Coin>();
		// A Coin component wins over the prefab name check; an object with neither is ignored.
		if (coin_script != null)
		{
			process_coin_collected(coin_script, false);

			// Update the item collector
			m_item_collector.collect_item(coin_script);

			return;
		}
		//-----------------------------------------------------
		else if (other_game_object.name.Contains("Collectable_PREFAB"))
		{
			// P R I Z E
			process_prize_collected(other_game_object);

			// A trinket counts in its collection
			if (other_game_object.GetComponent<Prize>() != null)
			{
				m_collections_manager.trinket_received(other_game_object);
			}

			// Update the item collector
			ItemCollectable item_collectable = other_game_object.GetComponent<ItemCollectable>();
			// The collector is told after crediting, so its listeners see an item already counted.
			if (item_collectable != null)
			{
				m_item_collector.collect_item(item_collectable);
			}
		}
	}

	//===========================================================
	//
	//===========================================================
	public void gutter_via_collider(Collider other_collider)
	{
		GameObject other_game_object = other_collider.gameObject;

		//-----------------------------------------------------
		// C O I N
		Coin coin_script = other_game_object.GetComponent<Coin>();
		if (coin_script != null)
		{
			// A guttered coin is credited like a collected one, with rescued_from_gutter false, so
			// it still adds income, XP and bonus counts; only the collector hears it as guttered
			// and the side-drop sound plays.
			Metrics.coin_gutted(coin_script._type);
			
			process_coin_collected(coin_script);
			
			// Update the item collector
			m_item_collector.gutter_item(coin_script);
			
			play_gutter_coin_effect();
			
			return;
		}
		//-----------------------------------------------------
		
		// W R A I T H is called in coin's script
		
		//-----------------------------------------------------
		// P R I Z E
		if (other_game_object.name.Contains("Collectable_PREFAB"))
		{
			MentorsManager.instance.complete_criteria(MentorSaveKeys.CompletionCriteria.indicator12);
			
			ItemCollectablePrizeSpawningController script = other_game_object.GetComponent<ItemCollectablePrizeSpawningController>();
			if(script != null)
			{
				// Gutter metrics use the same id lookup as collection, with no _special suffix.
				Metrics.prize_gutted(Prize.MetricsPrizeId[script.prize_data_scriptable_obj._group_id]);
			}
			
			// In the case of mach 5, the item is of ItemCollectablePuzzles type
			ItemCollectablePuzzle puzzle_script = other_game_object.GetComponent<ItemCollectablePuzzle>();
			if(puzzle_script != null)
			{
				Metrics.prize_gutted(Prize.MetricsPrizeId[0]);
			}

			// Guttered prizes are likewise credited in full, pending reward and popup included.
			process_prize_collected(other_game_object);
			
			// Update the item collector
			m_item_collector.gutter_item(other_collider.GetComponent<ItemCollectable>());
			
			play_gutter_prize_effect();

			return;
		}
	}

	//===========================================================
	// Debug functions
	//===========================================================
	[Conditional("DEBUG")]
	public void gutter_all_game_field_objects_debug()
	{
		// Gutters every object tagged Item through the normal gutter path, a few per frame; calls
		// to these debug methods are dropped from builds without DEBUG defined.
		GameObject[] game_items_on_field = GameObject.FindGameObjectsWithTag("Item");

		List<GameObject> game_play_objects_on_field = new List<GameObject>();

		// collect objects into one collection
		foreach (GameObject go in game_items_on_field)
		{
			game_play_objects_on_field.Add(go);
		}
		
		Action <Collider> on_trigger_enter = (Collider other) => {
			// call normal OnTriggerEnter function
			gutter_via_collider(other);
		}; 
		
		// Actual process happen here
		StartCoroutine(coll_all_object_delay_process(game_play_objects_on_field, on_trigger_enter));
	}
	
	//===========================================================
	[Conditional("DEBUG")]
	public void collect_all_gameplay_objects_on_field_debug()
	{
		// Only tagged items whose name holds Collectable_PREFAB are taken, plus every tagged coin.
		GameObject[] game_items_on_field = GameObject.FindGameObjectsWithTag("Item");
		GameObject[] game_coins_on_field = GameObject.FindGameObjectsWithTag("Coin");

		List<GameObject> game_play_objects_on_field = new List<GameObject>();

		// collect objects into one collection
		foreach (GameObject go in game_items_on_field)
		{
			if (go.gameObject.name.Contains("Collectable_PREFAB"))
			{
				game_play_objects_on_field.Add(go);
			}
		}

		foreach (GameObject go in game_coins_on_field)
		{
			game_play_objects_on_field.Add(go);
		}
		
		// Invoking the machine's action runs every subscriber, collect_via_collider among them
		// once init has run.
		Action <Collider> on_trigger_enter = (Collider other) => {
			// Collected as the machine's tray collects it: it leaves the board
			m_machine.on_collect_collider_event(other);
		}; 
		
		// Actual process happen here
		StartCoroutine(coll_all_object_delay_process(game_play_objects_on_field, on_trigger_enter));
	}

	[Conditional("DEBUG")]
	public void force_1_coin_debug()
	{
		// Subtracts 1 from CoinIncome, which is in cents, and reports the new total.
		pop_up_coin_income(1);
	}
}
