using System;
using UnityEngine;
using EZData;

/// <summary>
/// Product sale manager.
/// 
/// The logic manager for all sales (rounds of discounted IAP products).
/// This manager calculates when sales start and keeps track of the current sale.
/// </summary>
public partial class ProductSaleManager : MonoBehaviour  
{
	// ============================================================================
	private const string ACTIVIATION_DATE_SAVE_KEY_SUFFIX = "::ActivationDate";
	private const string START_DATE_SAVE_KEY_SUFFIX = "::StartDate";
	private const float SALE_TIME_REMAINING_UPDATE_INTERVAL = 0.25f; // 250ms here and in C++ to match Unreal.
	private const int SALE_DURATION_IN_DAYS = 1;
	private const string SALE_NUMBER_SAVE_KEY = "ProductSaleManager::SaleNumber";
		
	public static event System.Action on_show_starter_pack_event;
	// ============================================================================
	
	private bool m_is_update_sale_time_coroutine_running = false;
	private static int s_days_until_second_sale_start = 0;
	private static int s_days_until_first_sale_start = 0;
	
	private DialogManager m_dialog_manager;
	private static TutorialPopup s_tutorial_popup;
	
	private static bool s_is_first_sale_active = false;
	public static bool IsFirstSaleActive { get { return s_is_first_sale_active; } private set { s_is_first_sale_active = value; } }
	
	private static bool s_is_second_sale_active = false;
	public static bool IsSecondSaleActive { get { return s_is_second_sale_active; } private set { s_is_second_sale_active = value; } }

	public static DateTime CurrSaleActivationDate { get; private set; }
	
	private static bool m_are_coin_sales_enabled = false;
	public static bool AreCoinSalesEnabled { get { return m_are_coin_sales_enabled; } private set { m_are_coin_sales_enabled = value; } }
	
	private static readonly EZData.Property<string> _privateSaleTimeRemainingProperty = new EZData.Property<string>();
	public static string SaleTimeRemaining { get { return (string)_privateSaleTimeRemainingProperty.Value; } private set { _privateSaleTimeRemainingProperty.Value = value; } }

	private static readonly EZData.Property<bool> m_starter_pack_enabled_property = new EZData.Property<bool>();
    public static bool StarterPackEnabled { get { return (bool)m_starter_pack_enabled_property.Value; } private set { m_starter_pack_enabled_property.Value = value; } }

	// ============================================================================

	public void init(DialogManager dialog_manager, TutorialPopup tutorial_popup)
	{
		m_dialog_manager = dialog_manager;
		s_tutorial_popup = tutorial_popup;

		// Dispatcher setup
		GlobalEventDelegateList delegate_list = EventManager.get_global_event_delegate_list();
		delegate_list.on_purchase_successful_event += on_purchase_successful_listener;
		delegate_list.on_application_resume_event += on_application_resume_listener;
		Menus.on_before_screen_change_event += on_before_screen_change_listener;
		Menus.on_after_screen_change_event += on_after_screen_change_listener;              

		setup_coin_sale_ab_tests();

		// The sale timer begins at the first start; a sale in progress is read back.
		if (AreCoinSalesEnabled && !PlayerPrefs.HasKey(GameSaveKeys.CURRENT_SALE_START_TIME))
		{
			PlayerPrefs.SetInt(GameSaveKeys.CURRENT_SALE_START_TIME, TimeUtil.date_time_to_time_stamp(DateTime.UtcNow));
		}
		long activation_ticks;
		long.TryParse(PlayerPrefs.GetString(SALE_NUMBER_SAVE_KEY + ACTIVIATION_DATE_SAVE_KEY_SUFFIX, string.Empty), out activation_ticks);
		save_sale_number_and_dates(PlayerPrefs.GetInt(SALE_NUMBER_SAVE_KEY, 0), new DateTime(activation_ticks, DateTimeKind.Utc));

		// Starter pack should be turning off sone before sales because of the save data
		calc_if_starter_pack_is_enabled();

		// The time left on the sale counts down on screen.
		if (!m_is_update_sale_time_coroutine_running)
		{
			StartCoroutine(update_sale_time_coroutine());
		}
	}

	// ============================================================================

	private System.Collections.IEnumerator update_sale_time_coroutine()
	{
		m_is_update_sale_time_coroutine_running = true;
		while (true)
		{
			update_time_remaining_on_sale();
			yield return new WaitForSeconds(SALE_TIME_REMAINING_UPDATE_INTERVAL);
		}
	}
	
	private void setup_coin_sale_ab_tests()
	{
		m_are_coin_sales_enabled = false;
		s_days_until_first_sale_start = 0;
		s_days_until_second_sale_start = 0;

        // Auto-enable if starter pack is below the fold
        m_are_coin_sales_enabled = true;
        s_days_until_first_sale_start = 2;
        s_days_until_second_sale_start = 2;
            
        AbTestManager.track_full_ab_test_data(AbTestManager.Experiment.coin_sale);
	}

	private void on_purchase_successful_listener(IAPOffer offer)
	{
		if (StarterPackEnabled && offer.group.data_name == IAPGroup.IAP_STARTER_PACK)
		{
			StarterPackEnabled = false;
			PlayerPrefs.SetInt(ProfileManager.STARTER_PACK_PURCHASED_SAVE_KEY, 1);
		}
	}
	
	private void on_application_resume_listener(bool new_session_started)
	{
		// we don't reset the coin sale if we don't start a new session.
		if (!new_session_started)
			return;
		
		if (AreCoinSalesEnabled)
		{	
			if (is_sale_active_by_time_elapsed(2))
			{
				DateTime start_time = TimeUtil.time_stamp_to_date_time(PlayerPrefs.GetInt(GameSaveKeys.CURRENT_SALE_START_TIME));
				
				DateTime first_sale_activation_date = start_time.AddDays(s_days_until_first_sale_start);
				
				DateTime second_sale_activation_date = start_time.AddDays(s_days_until_second_sale_start);
				
				// Check if enough time elapsed for the first sale to become active
				if (TimeUtil.get_difference_in_time(first_sale_activation_date, DateTime.UtcNow).TotalSeconds > 0)
				{
					// Start the first sale
					save_sale_number_and_dates(1, first_sale_activation_date);
				}
				else
				{
					// Not enough time elapsed for the first sale to become active
					IsFirstSaleActive = false;
					IsSecondSaleActive = false;
					save_sale_number_and_dates(0, DateTime.MinValue);
				}
				
				// Check if enough time elapsed for the second sale, due after the first, to become active
				if (second_sale_activation_date > first_sale_activation_date && TimeUtil.get_difference_in_time(second_sale_activation_date, DateTime.UtcNow).TotalSeconds > 0)
				{
					// Start the second sale
					save_sale_number_and_dates(2, second_sale_activation_date);
				}
				else
				{
					// Not enough time elapsed for the second sale to become active
					IsSecondSaleActive = false;
				}
			}
			else if (IsFirstSaleActive)
			{
				// First sale ended
				DateTime end_sale_date = TimeUtil.time_stamp_to_date_time(PlayerPrefs.GetInt(GameSaveKeys.CURRENT_SALE_START_TIME)).AddDays(SALE_DURATION_IN_DAYS);

				// Start the discount timer for the next sale
				if (TimeUtil.get_difference_in_time(end_sale_date.AddDays(s_days_until_second_sale_start), DateTime.UtcNow).TotalSeconds < 0)
				{
					// Start discount timer for next sale
					int start_date_timestamp = TimeUtil.date_time_to_time_stamp(end_sale_date);
					PlayerPrefs.SetInt(GameSaveKeys.CURRENT_SALE_START_TIME, start_date_timestamp);
				}

				// Disable the current sale
				IsFirstSaleActive = false;
				save_sale_number_and_dates(0, DateTime.MinValue);
			}
			else if (IsSecondSaleActive)
			{
				IsSecondSaleActive = false;
			}
		}
		else
		{
			// Disable the current sale. Inactive AB Test.
			IsFirstSaleActive = false;
			IsSecondSaleActive = false;
		}
	}
	
	private void on_before_screen_change_listener(ScreenType screen_before_change, ScreenType screen_after_change, bool forced_transition) 
	{ 
		// No effect if the influencing setting is already disabled because coin sales were disabled.
		// If the app crashed and the save data becomes corrupted after a purchase, 
		// this might be where we should try reloading the save data.
		if (!AreCoinSalesEnabled)
			return;

		if (screen_after_change == ScreenType.loading) 
		{
			if (AreCoinSalesEnabled && IsFirstSaleActive)
			{
				// Start the first sale
				if (TimeUtil.get_difference_in_time(CurrSaleActivationDate.AddDays(s_days_until_second_sale_start), DateTime.UtcNow).TotalSeconds < 0)
					save_sale_number_and_dates(1);
			
			}
			else
			if (AreCoinSalesEnabled && IsSecondSaleActive)
			{
				// Start the second sale
				if (TimeUtil.get_difference_in_time(CurrSaleActivationDate.AddDays(SALE_DURATION_IN_DAYS), DateTime.UtcNow).TotalSeconds < 0)
					save_sale_number_and_dates(2);
			}
		}
	}
	private void on_after_screen_change_listener(ScreenType screen_before_change, ScreenType screen_after_change, bool forced_transition)
	{
		if (screen_before_change == ScreenType.init && AreCoinSalesEnabled && IsFirstSaleActive)
		{
			//Check for halloween crash	by checking the timestamp between sale starts
			if (TimeUtil.get_difference_in_time(CurrSaleActivationDate.AddDays(s_days_until_second_sale_start), DateTime.UtcNow).TotalSeconds >= 0)
			{
				//Setting first sale null
				save_sale_number_and_dates(0);
				
				//reset timer
				PlayerPrefs.SetInt(GameSaveKeys.CURRENT_SALE_START_TIME, TimeUtil.date_time_to_time_stamp(DateTime.UtcNow.AddDays(s_days_until_second_sale_start)));
				SaveLoad.flush();
			}
			else
			{
				//We had the first sale save, this check the data to if the first sale ended while the app was closed, we have to set new date	
				if (TimeUtil.get_difference_in_time(CurrSaleActivationDate.AddDays(SALE_DURATION_IN_DAYS), DateTime.UtcNow).TotalSeconds >= 0)
				{	
					save_sale_number_and_dates(0, DateTime.MinValue);
				
					//Start Second sale here, init date is still form the first, adding 1 day
					PlayerPrefs.SetInt(GameSaveKeys.CURRENT_SALE_START_TIME, TimeUtil.date_time_to_time_stamp(DateTime.UtcNow.AddDays(s_days_until_second_sale_start)));
					SaveLoad.flush();
				}
				else
				{
					//Sale still on, return the save sale dates we retrieved;
					CurrSaleActivationDate = TimeUtil.time_stamp_to_date_time(PlayerPrefs.GetInt(GameSaveKeys.CURRENT_SALE_START_TIME));
				}
			}
		}
		else
		if (screen_before_change == ScreenType.init && AreCoinSalesEnabled && IsSecondSaleActive)
		{
			//Check for halloween crash by checking the timestamp between sale starts
			if (TimeUtil.get_difference_in_time(CurrSaleActivationDate.AddDays(SALE_DURATION_IN_DAYS), DateTime.UtcNow).TotalSeconds >= 0)
			{
				//Setting Second sale null
				save_sale_number_and_dates(0);
			}
			else
			{
				//Sale still on, return the save sale dates we retrieved;
				CurrSaleActivationDate = TimeUtil.time_stamp_to_date_time(PlayerPrefs.GetInt(GameSaveKeys.CURRENT_SALE_START_TIME));
			}
		}
	}
	private void calc_if_starter_pack_is_enabled()
	{
        IAPManager.IAPResult iap_result;
        var iap_manager = AppShell.instance.IAPManager;

        if (iap_manager.get_data_from_iap_data_name(IAPGroup.IAP_STARTER_PACK, out iap_result))
        {
            if (!ProfileManager.has_starter_pack_timer_expired() && !ProfileManager.has_purchased_starter_pack() && AreCoinSalesEnabled)
            {
                StarterPackEnabled =(float)iap_result.response_offer.price > 0.02f;
                // The offer's timer begins when the starter pack is first on.
                if (StarterPackEnabled && !PlayerPrefs.HasKey(ProfileManager.STARTER_PACK_TIMER_END_SAVE_KEY))
                {
                    PlayerPrefs.SetString(ProfileManager.STARTER_PACK_TIMER_END_SAVE_KEY, DateTime.UtcNow.AddDays(SALE_DURATION_IN_DAYS).Ticks.ToString());
                }
            }
        }
        else
        {
            Debug.LogError("Starter pack is disabled because data can't be loaded from itunes");
        }
	}

	public static void update_time_remaining_on_sale()
	{
        int new_days = 0, new_hours = 0, new_minutes = 0, new_seconds = 0;

		if (AreCoinSalesEnabled && (IsSecondSaleActive || IsFirstSaleActive))
		{
			TimeUtil.seconds_to_dhms(TimeUtil.get_difference_in_time(DateTime.UtcNow, CurrSaleActivationDate.AddDays(SALE_DURATION_IN_DAYS)).TotalSeconds, out new_days, out new_hours, out new_minutes, out new_seconds);
		}

		SaleTimeRemaining = string.Format(Localization.Get("d_h_m_s") , new_days, new_hours, new_minutes, new_seconds);
	}

	[System.Diagnostics.Conditional("DEBUG")]	// HACK: Force a paid build to stop this being called, otherwise multiple dialogs from this getting shown confuse QAs
	public void activate_sale_now_debug()
	{
		PlayerPrefs.SetInt(GameSaveKeys.CURRENT_SALE_START_TIME,
			                TimeUtil.date_time_to_time_stamp(System.DateTime.UtcNow.AddDays(s_days_until_second_sale_start)));
	}

    [System.Diagnostics.Conditional("DEBUG")]	// HACK: Force a paid build to stop this being called, otherwise multiple dialogs from this getting shown confuse QAs
	public void deactivate_all_sales_now_debug()
	{
		save_sale_number_and_dates(0);
	}

    [System.Diagnostics.Conditional("DEBUG")]	// HACK: Force a paid build to stop this being called, otherwise multiple dialogs from this getting shown confuse QAs
	public void force_1_minute_sale()
	{
		int days = 0;
		int hours = 0;
		int minutes = 0;
		int seconds = 0;

		TimeUtil.seconds_to_dhms(TimeSpan.FromMinutes(1).TotalSeconds, out days, out hours, out minutes, out seconds);

		System.DateTime start_date = TimeUtil.time_stamp_to_date_time(TimeUtil.date_time_to_time_stamp(System.DateTime.UtcNow.AddSeconds(seconds)) + 30000);
		CurrSaleActivationDate = start_date;
		PlayerPrefs.SetInt(GameSaveKeys.CURRENT_SALE_START_TIME, TimeUtil.date_time_to_time_stamp(start_date));
	}

	// ============================================================================

	/// <summary>
	/// True while a sale round started from the saved sale start time is still running: a start
	/// time is saved and fewer than days_until_sale plus the sale's own duration have passed.
	/// </summary>
	private bool is_sale_active_by_time_elapsed(int days_until_sale)
	{
		int start_time_stamp = PlayerPrefs.GetInt(GameSaveKeys.CURRENT_SALE_START_TIME, 0);
		if (start_time_stamp == 0)
		{
			return false;
		}

		DateTime start_time = TimeUtil.time_stamp_to_date_time(start_time_stamp);
		double elapsed_days = (DateTime.UtcNow - start_time).TotalDays;

		return elapsed_days >= 0 && elapsed_days < days_until_sale + SALE_DURATION_IN_DAYS;
	}

	// ============================================================================

	/// <summary>
	/// Keeps the current activation date and saves which sale is active (0 none, 1 first, 2 second).
	/// </summary>
	private void save_sale_number_and_dates(int sale_number)
	{
		save_sale_number_and_dates(sale_number, CurrSaleActivationDate);
	}

	// ============================================================================

	/// <summary>
	/// Makes sale_number the active sale (0 none, 1 first, 2 second) from activation_date, and
	/// writes both to PlayerPrefs.
	/// </summary>
	private void save_sale_number_and_dates(int sale_number, DateTime activation_date)
	{
		IsFirstSaleActive = (sale_number == 1);
		IsSecondSaleActive = (sale_number == 2);
		CurrSaleActivationDate = activation_date;

		PlayerPrefs.SetInt(SALE_NUMBER_SAVE_KEY, sale_number);
		PlayerPrefs.SetString(SALE_NUMBER_SAVE_KEY + ACTIVIATION_DATE_SAVE_KEY_SUFFIX, activation_date.Ticks.ToString());
		PlayerPrefs.Save();
	}
}
