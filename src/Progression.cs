using UnityEngine;
using EZData;

/// <summary>
/// The class for tracking XP and levels.
/// </summary>
public class Progression : MonoBehaviour
{
	// ============================================================================

	private const int XP_CAP_AT_ONE_MAX_LEVEL = 3;
	private const int XP_CAP_BEFORE_LEVEL_15 = 4;
	private const int MAX_LEVEL_FOR_LINEAR_XP = 3;
	private const int LINEAR_XP_INCREMENT = 60;
	private const int DEFAULT_UNLOADED_INT_VALUE = -1;

	public const int basic_coin_xp = 1;
	public const int silver_coin_xp = 2;
	public const int special_non_silver_coin_xp = 2;
	public const int prize_coin_xp = 5;
	public const int MIN_LEVEL_15_XP_COIN = 5; //levels 15 to 29
	public const int MIN_LEVEL_30_XP_COIN = 12; //levels 30 to 49		
	public const int MIN_LEVEL_50_XP_COIN = 18; //levels 50 - 74		
	public const int MIN_LEVEL_75_XP_COIN = 50; //levels 75 - 99	
	public const int MIN_LEVEL_100_XP_COIN = 75; //levels 100 - 124	
	public const int MIN_LEVEL_125_XP_COIN = 100; //levels 125 - 150					
	public const int MIN_LEVEL_150_XP_COIN = 125; //levels 150 - 199	
	public const int MIN_LEVEL_200_XP_COIN = 150; //levels 200 + 		

	// Version 1 constants are from revision 38493 in Perforce, shortly before 2 pricing distribution.
	// Version 2 constants are the current  numbers as of 4/27/2014.
	// Linear XP calculation should be updatd to version 2, but that has been shown to be a worse 
	// configuration than version 1. Time constraints have forced the use of version 1 indefinitely.
	private const int VERSION_1 = 1;
	private const int VERSION_2 = 2;

	private const int XP_REQUIRED_FOR_FIRST_LEVEL = 40;
	private const float LEVEL_XP_INCREASE_INCREMENT = 60.0f; //determines the increase in XP difficultly per level (1.03 is harder than 1.02)	

	private const float LEVEL_REQ_INCREASE_MULTIPLIER_VERSION_2 = 1.03f; //determines the increase in XP difficultly per level (1.03 is harder than 1.02)	

	private const int XP_REQUIRED_FOR_FIRST_LEVEL_VERSION_1 = 40;
	private const int XP_REQUIRED_FOR_FIRST_LEVEL_VERSION_1_IPAD = 50;

	private const float LEVEL_XP_INCREASE_INCREMENT_VERSION_1 = 80.0f;
	private const float LEVEL_XP_INCREASE_INCREMENT_VERSION_1_IPAD = 110.0f;

	private const float LEVEL_REQ_INCREASE_MULTIPLIER_VERSION_1 = 1.02f;
	private const float LEVEL_REQ_INCREASE_MULTIPLIER_VERSION_1_IPAD = 1.025f;

	// ============================================================================

	public static event System.Action<int, int> on_level_change_event;

	public const string LAST_SAVE_TIME_SAVE_KEY = "Progression.LastSaveTime";
	public int Version { set { ms_version = value; } }

	// ============================================================================
	private int m_previous_level_xp_requirement;
	private int ms_version = DEFAULT_UNLOADED_INT_VALUE; // DEFAULT_UNLOADED_INT_VALUE == uninitialized
	static  private int s_xp_required_for_first_level_version_1 = 0;
	static  private float s_level_xp_increase_increment_version_1 = 0;
	static  private float s_level_req_increase_multiplier_version_1 = 0;

	private bool m_should_show_plus_one_regen_popup;
	private bool m_waiting_for_level_up_popup;
	private bool m_waiting_for_plus_one_regen_popup = false;
	
	private LevelBonusManager m_level_bonus_manager;
	private OfferWallManager m_offerwall_manager;

	// We use SmartProperty's for View Binding.
	private static readonly EZData.Property<int> _privateCurrentXPProperty = new EZData.Property<int>();
    public static int CurrentXP { get { return _privateCurrentXPProperty.Value; } private set { _privateCurrentXPProperty.Value = value; } }

	private static readonly EZData.Property<string> _privateCurrentXPStringProperty = new EZData.Property<string>();
    public static string CurrentXPString { get { return _privateCurrentXPStringProperty.Value; } private set { _privateCurrentXPStringProperty.Value = value; } }

	private static readonly EZData.Property<int> _privateCurrentLevelProperty = new EZData.Property<int>();
    public static int CurrentLevel { get { return _privateCurrentLevelProperty.Value; } private set { _privateCurrentLevelProperty.Value = value; } }

	private static readonly EZData.Property<int> _privateNextLevelXPRequirementProperty = new EZData.Property<int>();
    public static int NextLevelXPRequirement { get { return _privateNextLevelXPRequirementProperty.Value; } private set { _privateNextLevelXPRequirementProperty.Value = value; } }

	private static readonly EZData.Property<float> _privateLevelProgressProperty = new EZData.Property<float>();
    public static float LevelProgress { get { return _privateLevelProgressProperty.Value; } private set { _privateLevelProgressProperty.Value = value; } }

	private static readonly EZData.Property<int> _privateLevelProgressPercentageProperty = new EZData.Property<int>();
    public static int LevelProgressPercentage { get { return _privateLevelProgressPercentageProperty.Value; } private set { _privateLevelProgressPercentageProperty.Value = value; } }

	private static readonly EZData.Property<string> _privateLevelBonusSpriteNameProperty = new EZData.Property<string>();
    public static string LevelBonusSpriteName { get { return _privateLevelBonusSpriteNameProperty.Value; } private set { _privateLevelBonusSpriteNameProperty.Value = value; } }

	private static readonly EZData.Property<bool> _privateLevelUpPopupActiveProperty = new EZData.Property<bool>();
    public static bool LevelUpPopupActive { get { return _privateLevelUpPopupActiveProperty.Value; } private set { _privateLevelUpPopupActiveProperty.Value = value; } }

	private static readonly EZData.Property<bool> _privatePlusOneRegenPopupActiveProperty = new EZData.Property<bool>();
    public static bool PlusOneRegenPopupActive { get { return _privatePlusOneRegenPopupActiveProperty.Value; } private set { _privatePlusOneRegenPopupActiveProperty.Value = value; } }
	
	static private bool s_loaded_xp = false;
	public static bool LoadedXp { get; private set; }

	// ============================================================================

	public void init(LevelBonusManager level_bonus_manager, OfferWallManager offerwall_manager)
	{
		// Dispatcher setup
		GlobalEventDelegateList delegate_list = EventManager.get_global_event_delegate_list();        
		delegate_list.on_start_new_session_event += load;
        delegate_list.on_sku_style_set_event += determine_platform_specific_values_version_1;

		m_level_bonus_manager = level_bonus_manager;
		m_offerwall_manager = offerwall_manager;
	}

	public void enqueue_regen_limit_popup()
	{
		// Enqueue the popup so that if the level up also shows, it will always show first
		m_should_show_plus_one_regen_popup = true;

		recalculate_current_level_progress();
	}

	private void recalculate_current_level_progress()
	{
		// Figure out how much is left before the next level up
		int needed_xp = CurrentXP - m_previous_level_xp_requirement;								// xp neeeded to level up

		int xp_for_next_level = NextLevelXPRequirement - m_previous_level_xp_requirement;			// total xp from current level to next level

		LevelProgress = (float)needed_xp / (float)xp_for_next_level;
		LevelBonusSpriteName = GameUtilsShared.get_level_bonus_icon_name(CurrentLevel + 1);		// level bonus icon for next level
	}

	public void add_xp(int xp, bool use_xp_cap)
	{
		if (CurrentXP < NextLevelXPRequirement && xp > 0)
		{
			float total_xp = (float)CurrentXP + (float)xp;

			int new_total_xp = (int)total_xp;

			CurrentXP = new_total_xp;

			if (CurrentXP >= NextLevelXPRequirement)
			{
				while (CurrentXP >= NextLevelXPRequirement && CurrentLevel < GameUtilsShared.get_level_cap())
					level_up();
			}
			else
			{
				recalculate_current_level_progress();
			}
		}
	}

	private void determine_platform_specific_values_version_1()
	{
		// Whenever using highres (iPads) then bump up the values to a higher limit
		if (CommonUIDeviceScalingGroup.is_using_highres())
		{
			s_xp_required_for_first_level_version_1 	= XP_REQUIRED_FOR_FIRST_LEVEL_VERSION_1_IPAD;
			s_level_xp_increase_increment_version_1 	= LEVEL_XP_INCREASE_INCREMENT_VERSION_1_IPAD;
			s_level_req_increase_multiplier_version_1 	= LEVEL_REQ_INCREASE_MULTIPLIER_VERSION_1_IPAD;
		}
		else
		{
			// HighRes iPhones
			s_xp_required_for_first_level_version_1 	= XP_REQUIRED_FOR_FIRST_LEVEL_VERSION_1;
			s_level_xp_increase_increment_version_1 	= LEVEL_XP_INCREASE_INCREMENT_VERSION_1;
			s_level_req_increase_multiplier_version_1 	= LEVEL_REQ_INCREASE_MULTIPLIER_VERSION_1;
		}
	}
	
	private void calc_level_and_level_requirements_version_1(int xp)
	{
		calc_xp_requirements_from_level();

		if (xp < m_previous_level_xp_requirement)
		{
			float current_level = 0; //the level up calc gives you the next level so we set this to 0 to get to 0

			float div_level_num = current_level - 1;
			
			float new_multi_num = Mathf.Pow(s_level_req_increase_multiplier_version_1, div_level_num);

			if (1 > MAX_LEVEL_FOR_LINEAR_XP)
			{
				NextLevelXPRequirement = (int)(new_multi_num * s_xp_required_for_first_level_version_1); 
			}
			else
			{
				new_multi_num = (1 * LINEAR_XP_INCREMENT + XP_REQUIRED_FOR_FIRST_LEVEL_VERSION_1); 

				NextLevelXPRequirement = (int)new_multi_num;
			}
		}
		
		while (CurrentXP >= NextLevelXPRequirement)
		{
			level_up_without_effects();

			calc_xp_requirements_from_level();
		}
	}

	private void calc_xp_requirements_from_level()
	{
		int             current_level = CurrentLevel;
		float div_level_num = current_level - 1;

		m_previous_level_xp_requirement = NextLevelXPRequirement;

		float new_multi_num = Mathf.Pow(s_level_req_increase_multiplier_version_1, div_level_num);

		if (current_level > MAX_LEVEL_FOR_LINEAR_XP)
		{
			NextLevelXPRequirement = m_previous_level_xp_requirement + (int)(new_multi_num * s_xp_required_for_first_level_version_1);
		}
		else
		{
			new_multi_num = ((current_level + 1) * LINEAR_XP_INCREMENT + XP_REQUIRED_FOR_FIRST_LEVEL_VERSION_1); 

			NextLevelXPRequirement = (int)new_multi_num;
		}
	}
	
	private void level_up_without_effects()
	{
		++CurrentLevel;
	}
	
	private void level_up()
	{
		// Record the previous level. It's important that this one be done at the time of the change
		int previous_level = CurrentLevel;

		CurrentLevel++;
		m_waiting_for_level_up_popup = true; // The level up popup shows on the next frame

		if(on_level_change_event != null)
			on_level_change_event(previous_level, CurrentLevel);

		calc_xp_requirements_from_level();
		recalculate_current_level_progress();

		// Check to see if this will cause the user to reach max level, if so apply XP cap immediately
		// This will happen on the next frame, so we'll set a flag indicating that we're waiting for
		// the next frame to apply the cap.
		if (CurrentLevel >= GameUtilsShared.get_level_cap())
		{
			m_waiting_for_level_up_popup = true; // Flag for waiting for the callback from the level up dialog
			CurrentXP = NextLevelXPRequirement = CurrentXP - 1; // Set two above the next time xp is added
			CurrentLevel = GameUtilsShared.get_level_cap();
			
			// Calculate the level up end listener
			LevelLevelUpDialogBase.level_up_end_event_listener();
		}
		// Check to see if the regen rate will go down a notch
		else if (CurrentLevel == GameUtilsShared.BASE_RIDE_REFRESH_RATE_DECREASE_LEVEL)
		{
			if (!m_level_bonus_manager.levelup_decrease_level_refresh_rate(true))
			{
				m_waiting_for_plus_one_regen_popup = true; // Flag for new bonus unlock

				// Calculate the level up end listener
				LevelLevelUpDialogBase.level_up_end_event_listener();
			}
		}
		else
		{
			// Calculate the level up end listener
			LevelLevelUpDialogBase.level_up_end_event_listener();
		}
	}
	
	private void Update()
	{
		if (m_should_show_plus_one_regen_popup)
		{
			if (m_offerwall_manager.offer_wall_is_open())
			{
				draw_plus_one_regen_message();

				m_should_show_plus_one_regen_popup = false;
				m_waiting_for_level_up_popup = false;
			}
			// Also only draw when the level up dialog is NOT being drawn
			else if (m_waiting_for_level_up_popup == false)
			{
				draw_plus_one_regen_message();

				m_should_show_plus_one_regen_popup = false;
			}
		}
	
		if (m_waiting_for_level_up_popup)
		{
			m_waiting_for_level_up_popup = false;

			draw_level_up_message();
		}
	}
	
	private void draw_level_up_message()
	{
		// We made it to the next level, and it should be capped
		LevelUpPopupActive = !LevelUpPopupActive;
	}

	private void draw_plus_one_regen_message()
	{
		PlusOneRegenPopupActive = !PlusOneRegenPopupActive;
	}
	
	private void load()
	{
		if (s_loaded_xp == false)
		{
			CurrentXP    = SaveLoad.get_int(GameSaveKeys.TOTAL_XP);
			NextLevelXPRequirement = m_previous_level_xp_requirement = 0;
			CurrentLevel = 0;

			// Work the level and its requirements out from the saved XP
			while (NextLevelXPRequirement <= m_previous_level_xp_requirement)
			{
				calc_level_and_level_requirements_version_1(CurrentXP);

				CurrentLevel = Mathf.Min(CurrentLevel, GameUtilsShared.get_level_cap());
			}

			recalculate_current_level_progress();
			m_level_bonus_manager.update_level_bonus(CurrentLevel, true);
			
			s_loaded_xp = LoadedXp = true;

			EventManager.get_global_event_delegate_list().fire_event_on_start_new_session_event();
		}
	}

	public void save()
	{
		PlayerPrefs.SetString(LAST_SAVE_TIME_SAVE_KEY, System.DateTime.UtcNow.ToString("o"));
		SaveLoad.set_int(GameSaveKeys.TOTAL_XP, CurrentXP);
		
		SaveLoad.set_int(GameSaveKeys.NEXT_XP_LEVEL_REQ, NextLevelXPRequirement);
	}

	[System.Diagnostics.Conditional("DEBUG")]
	public void increase_level_debug(uint num_levels)
	{
		for (uint i = 0; i < num_levels; ++i)
			increase_level_debug();
	}

	[System.Diagnostics.Conditional("DEBUG")]
	private void increase_level_debug()
	{
		if (NextLevelXPRequirement < 0)
		{
			Bugsnag.Notify(new System.Exception( "XP was negative: " + NextLevelXPRequirement + " calling level up anyways" ) );
			level_up();
			return;
		}

		if (CurrentXP >= NextLevelXPRequirement)
		{
			level_up();
		}

		// Lets just move the bar a bit
		recalculate_current_level_progress();
	}

	[System.Diagnostics.Conditional("DEBUG")]
	private void debug_print_xp_for_levels(int level_to_calculate_up_to)
	{
		// Save temp values so we don't clobber the real value.
		int temp_level_xp_requirement = NextLevelXPRequirement;

		for (int level = 1; level <= level_to_calculate_up_to; ++level)
		{
			calc_xp_requirements_from_level();

			Debug.Log("For level " + level + " xp req is " + NextLevelXPRequirement);
		}

		// Restore temp values to after method call.
		NextLevelXPRequirement = temp_level_xp_requirement;
	}
}
