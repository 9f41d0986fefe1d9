using UnityEngine;
using EZData;

public class GameCenterScript : MonoBehaviour
{
	private const string GAME_CENTER_ENABLED_PLAYER_PREF_KEY = "gc_on";

	private static readonly EZData.Property<bool> _privateGameCenterEnabledProperty = new EZData.Property<bool>();
    public static bool GameCenterEnabled { get { return _privateGameCenterEnabledProperty.Value; } private set { _privateGameCenterEnabledProperty.Value = value; } }

	// The drill type whose stats are reported; Main sets it.
	private static DrillFacility.type s_drill_type_to_report;

	private bool m_player_authenticated;
	private BonusSystem m_bonus_system;
	[SerializeField] private GameCenterItemHandler m_game_center_item_handler;
	
	private void Awake()
	{
		// Dispatcher setup
		GlobalEventDelegateList delegate_list = EventManager.get_global_event_delegate_list();
		delegate_list.on_application_pause_event += on_application_pause_listener;
		delegate_list.on_main_init_event += on_main_init_listener;
	}

	// Once the game is loaded, Game Center starts with the player's stats.
	private void on_main_init_listener( GameSpeed game_speed )
	{
		EventManager.get_global_event_delegate_list().on_main_init_event -= on_main_init_listener;

		toggle_game_center_enabled_state();
	}

	public static void set_drill_type_to_report( DrillFacility.type drill_type )
	{
		s_drill_type_to_report = drill_type;
	}

	public void init( BonusSystem bonus_system, GameCenterItemHandler game_center_item_handler )
	{
		m_bonus_system = bonus_system;
		m_game_center_item_handler = game_center_item_handler;
	}
	
	public void toggle_game_center_enabled_state()
	{
		GameCenterEnabled = SaveLoad.get_bool(GAME_CENTER_ENABLED_PLAYER_PREF_KEY, true);

		if ( GameCenterEnabled ) 
		{
			init_achievements( );
		}
	}

	private void update_game_center_achievements()
	{
		if ( m_bonus_system != null )
		{
			set_ids();
		}
		m_game_center_item_handler.update_achievements();
	}
	
	private void init_achievements()
	{
		GameCenterBinding.authenticateLocalPlayer();
		string[] achievement_identifiers_list;
		
		achievement_identifiers_list = m_game_center_item_handler.get_id_list_for_type( GameCenterItemHandler.PRIZE );

		GameCenterBinding.setAchievementDescriptions( achievement_identifiers_list );
		
		achievement_identifiers_list = m_game_center_item_handler.get_id_list_for_type( GameCenterItemHandler.COINS );

		GameCenterBinding.setAchievementDescriptions( achievement_identifiers_list );
		
		authenticate_player();
	}
	
	private void authenticate_player()
	{
		GameCenterManager.playerAuthenticatedEvent += (bool success, string error) =>
        	{
				if ( success )
				{
					reset_achievements();
					m_player_authenticated = true;

					update_game_center_achievements();
				}
        	};
		
		GameCenterBinding.authenticateLocalPlayer();	
	}
	
	private void reset_achievements()
	{
		GameCenterBinding.resetAchievements();
	}
	
	public void updateCoinAchievements( int gc_objs_collected, bool initial_update )
	{
		if ( GameCenterEnabled && m_player_authenticated == true ) 
		{
			// Causes extra calls when not necessary
			post_scores();

			// This section tests for coin collection achievements with a success but needs to be changed...maybe
			if ( ! initial_update ) 
			{
				string id;
				
				if ( ( id = m_game_center_item_handler.get_next_coin_achievement_id( gc_objs_collected ) ) != null ) 
				{
					Debug.Log( "Unlocking " + id );
					GameCenterBinding.reportAchievement (id, 100);
					GameCenterBinding.retrieveAchievements();
				}
			
			}
		}
	}
	
	public void updatePrizeAchievements( bool initial_update )
	{
		if ( GameCenterEnabled && m_player_authenticated == true ) 
		{
			// Causes extra calls when not necessary
			post_scores();

			// This section tests for prize collection achievements with a success but needs to be changed...maybe
			if ( ! initial_update )
			{
				string id;
				
				if ( ( id = m_game_center_item_handler.get_next_prize_achievement_id( m_bonus_system.prize_coins_collected ) ) != null )
				{
					Debug.Log( "Unlocking " + id );
					GameCenterBinding.reportAchievement( id, 100 );
					GameCenterBinding.retrieveAchievements();
				}
			}
		}
	}
	
	private void set_ids()
	{
		m_game_center_item_handler.set_ids( m_bonus_system.prize_coins_collected, 
											m_bonus_system.get_total_coins_stat_value_for_leaderboard_and_achievements() );
	}
	
	private void post_scores()
	{
		set_ids();
		
		GameCenterBinding.reportScore( m_bonus_system.get_total_coins_stat_value_for_leaderboard_and_achievements(),
									   m_game_center_item_handler.coins_leaderboard_id );
		
		Debug.Log("posted a score: " + s_drill_type_to_report);
	}
	
	private void on_application_pause_listener( bool session_ending )
	{
		// For now we need to just save...We are reenabling game center right now because there is no way to detect if it is enabled
		SaveLoad.flush();
	}
}
