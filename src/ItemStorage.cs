using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public partial class ItemStorage : Singleton<ItemStorage>
{
	private const string NUM_COLLECTABLES_ON_FIELD_SAVE_KEY = "ItemStorage.NumCollectables";
	private const string NUM_DRILLS_SAVE_KEY = "ItemStorage.NumDrills";
	private const string NUM_MAGNETS_SAVE_KEY = "ItemStorage.NumMagnets";
	
	private const int CENTS_PER_COIN = 100;

	public List<ItemCollectable> CollectablesOnField { private set; get; }

	private static Bounds s_item_bounds;
	
	private static bool s_item_bounds_initialized = false;
	
	private static ItemCollector m_item_collector = null;

	private string m_machine_name = string.Empty;

	private bool m_collectables_loaded = false;

	public bool IsRidePieceOnBoard { private set; get; }
	
	// the drill and magnet bonus items the player holds
	public List<ItemCollectable> drills = new List<ItemCollectable>();
	public List<ItemCollectable> magnets = new List<ItemCollectable>();

	public void init(string machine_name, ItemCollector item_collector, PuzzleManager puzzle_manager)
	{
		// In the event of any initilization errors, this is to make sure there are not empty elements in the list.
		CollectablesOnField = new List<ItemCollectable>();

		// Get the collection bounds
		GameObject[] game_items_on_field = GameObject.FindGameObjectsWithTag("Item");
		
		if (game_items_on_field.Length > 0)
		{
			s_item_bounds = game_items_on_field[0].collider.bounds;
			s_item_bounds_initialized = true;
		}
		else
		{
			s_item_bounds_initialized = false;
		}

		// save queue item_index in the proper time
		if (!TutorialManager.instance.maintenance_started)
		{
			m_machine_name = machine_name;
		}

		// save reference singletons
		m_item_collector = item_collector;
		
		// the items on the field are saved when the application pauses or quits
		GlobalEventDelegateList delegate_list = EventManager.get_global_event_delegate_list();
		delegate_list.on_application_pause_event += on_application_pause_listener;
		delegate_list.on_application_force_quit_event += on_application_quit_listener;
		
		// need to patch legacy data
		patch_legacy_data(puzzle_manager);
	}
	
	//===========================================================
	//
	//===========================================================
	private void on_application_quit_listener()
	{
		save_collectables_on_field();
	}
	
	private void on_application_pause_listener(bool session_ending)
	{
		save_collectables_on_field();
	}

	public void save_collectables_on_field()
	{
		if (string.IsNullOrEmpty(m_machine_name)) return;
		
		// Save the total number of collectables in the field
		SaveLoad.save_int(CollectablesOnField.Count, m_machine_name, name, NUM_COLLECTABLES_ON_FIELD_SAVE_KEY);
		
		// Save all the collectables in the field
		for (int i = 0; i < CollectablesOnField.Count; i++)
		{
			CollectablesOnField[i].save_from_index(m_machine_name, i);
		}

		// The drills and magnets held are kept by their number
		SaveLoad.save_int(drills.Count, m_machine_name, name, NUM_DRILLS_SAVE_KEY);
		SaveLoad.save_int(magnets.Count, m_machine_name, name, NUM_MAGNETS_SAVE_KEY);
	}

	public void load_collectables_on_field(PuzzleManager puzzle_manager)
	{
		// Load the total number of collectables in the field for this machine
		int num_collectables = SaveLoad.load_int(m_machine_name, name, NUM_COLLECTABLES_ON_FIELD_SAVE_KEY, 0);

		bool is_ride_piece_on_field = false;
		
		// The first start's board is the scene's; once a board is saved, the save's
		bool is_board_saved = SaveLoad.has_key(SaveLoad.make_key(m_machine_name, name, NUM_COLLECTABLES_ON_FIELD_SAVE_KEY));
		foreach (ItemCollectable scene_item in FindObjectsOfType<ItemCollectable>())
		{
			if (is_board_saved)
			{
				Destroy(scene_item.gameObject);
			}
			else
			{
				add_item_collectable(scene_item);
			}
		}
		
		// Load all the collectables in the field
		for (int i = 0; i < num_collectables; i++)
		{
			// Grab the item type by accessing instance save
			Saveable saveable = SaveLoad.get_instance(m_machine_name, name, ItemCollectable.ITEM_TYPE_SAVE_KEY + "." + i);

			SaveData[] items_save = EternityStorage.get_instance(ConfinedAreasManager.instance.current_confined_area._coins_prizes_collectibles_save_key).load(CoinsPrizesCollectiblesData.bundle_key);

			if (items_save != null && saveable != null)
			{
				string item_id = items_save[i].get_string(GameSaveKeys.Id);
				
				ItemCollectable item_from_saveable = null;
				
				if(saveable != null)
				{
					item_from_saveable = saveable.GetComponent<ItemCollectable>();
					if(item_from_saveable != null)
					{
						string metrics_id;
						PuzzleManager.puzzle_space_id_group_id.TryGetValue(item_id, out metrics_id);
						item_from_saveable.MetricsId = metrics_id;
					}
				}
			
				ItemCollectable instance = PuzzleManager.create(item_id, saveable);
				instance.load_from_index(m_machine_name, i);

				instance.on_delete_event += deleted_item =>
				{
					remove_item_collectable(deleted_item);
				};

				if (collectable_within_bounds(instance))
				{
					instance.gameObject.active = true;
					
					add_item_collectable(instance);
					
					m_item_collector.collect_item(instance);
					
					PuzzleManager.instance._collected_this_run.Add(item_id);
				}
				else
				{
					m_item_collector.discard_item(instance);
				}
			}
		}

		IsRidePieceOnBoard = is_ride_piece_on_field;

		// The drills and magnets held: a collected item has left the board, so only their number is kept
		drills.AddRange(new ItemCollectable[SaveLoad.load_int(m_machine_name, name, NUM_DRILLS_SAVE_KEY, 0)]);
		magnets.AddRange(new ItemCollectable[SaveLoad.load_int(m_machine_name, name, NUM_MAGNETS_SAVE_KEY, 0)]);
	}
	
	//===========================================================
	//
	//===========================================================
	public void collectable_bounds_check_and_destroy(ItemCollectable item_collectable)
	{
		if (collectable_within_bounds(item_collectable) == false)
		{
			// Disable it after discarding it
			m_item_collector.discard_item(item_collectable);
		}
	}
	
	//===========================================================
	// True when the collectable lies within the bounds of the field (always, while they are not known).
	//===========================================================
	private bool collectable_within_bounds(ItemCollectable item_collectable)
	{
		if (s_item_bounds_initialized == false)
		{
			return true;
		}
		
		return s_item_bounds.Contains(item_collectable.transform.position);
	}
	
	//===========================================================
	// Coin values: the coin income is counted in cents of a coin.
	//===========================================================
	public static int coin_script_to_cents(Coin coin_script)
	{
		return coin_script.Value * CENTS_PER_COIN;
	}
	
	public static int cents_to_coins(int cents)
	{
		return cents / CENTS_PER_COIN;
	}
	
	public static int coins_to_cents(int coins)
	{
		return coins * CENTS_PER_COIN;
	}
	
	public void add_item_collectable(ItemCollectable item_collectable)
	{
		if (item_collectable == null)
		{
			return;
		}
		
		if (!CollectablesOnField.Contains(item_collectable))
		{
			CollectablesOnField.Add(item_collectable);
			item_collectable.on_delete_event += remove_item_collectable;
		}
	}
	
	public void remove_item_collectable(ItemCollectable item_collectable)
	{
		if (CollectablesOnField.Contains(item_collectable))
		{
			CollectablesOnField.Remove(item_collectable);
		}
	}
	
	//===========================================================
	//
	//===========================================================
	public void patch_legacy_data(PuzzleManager puzzle_manager)
	{
		//##### LEGACY patch code: Setup puzzle board texture
		if (PuzzleManager.all_puzzle_board_textures_applied == false)
		{
			LegacySaveData.setup_puzzle_board_data();
		}

		//##### LEGACY patch code
		LegacySaveData.setup_puzzle_item_data();

		//##### HACK: PuzzleManager reinitialization: DO NOT USE RESOURCE.LOAD <<< WILL NEED TO FIX LATER
		Configuration configuration = GameObject.Find("CONFIGURATION").GetComponent("Configuration") as Configuration;

		// G L I T C H    F I X for SW 2
		if (configuration.legacy_starting_stage_storage == true || configuration.stage_no_count > 1) 
		{
			string puzzle_saved_space_string = "";
			string puzzle_saved_space_string_2 = "";

			// Get the space info from the save files
			if (configuration.stage_no_count > 1) 
			{
				puzzle_saved_space_string = SaveLoad.load_string("GameSave"+PuzzleManager.puzzle_stage_no+PuzzleData.bundle_key, PuzzleData.bundle_key, "space");

				// G L I T C H    F I X for SW 2
				if (puzzle_saved_space_string == "")
				{
					puzzle_saved_space_string = SaveLoad.load_string(PuzzleData.bundle_key, PuzzleData.bundle_key, "space");
				}				
			} 
			else 
			{
				puzzle_saved_space_string = SaveLoad.load_string(GameSaveKeys.Application, PuzzleData.bundle_key, "space");
			}
			
			// Check if the index data for puzzle is non-empty
			bool empty_found1 = false;
			for (char ch = '1'; ch <= '9'; ch++) 
			{
				puzzle_saved_space_string_2 = SaveLoad.load_string_via_identifier("GameSave"+PuzzleManager.puzzle_stage_no+PuzzleData.bundle_key, PuzzleData.bundle_key, "space"+ch);

				if (puzzle_saved_space_string_2 == "empty")
				{
					empty_found1 = true;
					break;
				}				
			}
			
			// Check if it has a saved data already
			if ((puzzle_saved_space_string == ""))
			{			
				// Save puzzle space available for spawing items
				if(!PuzzleData.save_space_available())
				{
					puzzle_saved_space_string = "WEEDWACKERS";
				}
				else
				{
					puzzle_saved_space_string = PuzzleData.bundle_key;
					Debug.LogWarning("------ Save Exists - STATE - "+puzzle_saved_space_string);
				}
				
				// Initialize m_space_from_save if no save available
				if (puzzle_saved_space_string == "") 
				{
					for (char ch = '1'; ch <= '9'; ch++) 
					{
						PuzzleManager.space_from_save[ch - '1'] = "empty";
					}
				} 
				else if (puzzle_saved_space_string == "WEEDWACKERS") 
				{
					// Hard-code "empty" values
					for (char ch = '1'; ch <= '9'; ch++) 
					{
						PuzzleManager.space_from_save[ch - '1'] = "empty";
					}
				} 
				else 
				{
					for (char ch = '1'; ch <= '9'; ch++) 
					{
						PuzzleManager.space_from_save[ch - '1'] = SaveLoad.load_string("GameSave"+PuzzleManager.puzzle_stage_no+PuzzleData.bundle_key, PuzzleData.bundle_key, "space"+ch);
					}
				}
			} 
			else if (empty_found1 == true) 
			{
				// Already Saved Info previously
				// Check if the index data for puzzle is non-empty
				bool empty_found = false;
				for (char ch = '1'; ch <= '9'; ch++) 
				{
					string space_index_value = SaveLoad.load_string("GameSave"+PuzzleManager.puzzle_stage_no+PuzzleData.bundle_key, PuzzleData.bundle_key, "space"+ch);

					if(space_index_value == "empty")
					{
						empty_found = true;
					}
				}
						
				if(empty_found)
				{
					Debug.LogError("(ItemHandler.cs):: Save Data existance - FALSE;");
				}
			}
		}
		
		if (!m_collectables_loaded)
		{
			// Load all the collectables on the field
			load_collectables_on_field(puzzle_manager);
			
			m_collectables_loaded = true;
		}
	}

	//===========================================================
	// Debug functions
	//===========================================================
	[Conditional("DEBUG")]
	public void collect_all_puzzle_items_debug()
	{
		foreach (ItemCollectable item in CollectablesOnField)
		{
			m_item_collector.collect_item(item);
		}
	}
	
	//===========================================================
	[Conditional("DEBUG")]
	public void gutter_all_puzzle_items_debug()
	{
		List<ItemCollectable> collectables_to_process = new List<ItemCollectable>(CollectablesOnField);
		foreach (ItemCollectable item in collectables_to_process)
		{
			m_item_collector.gutter_item(item);
		}
	}
	
	//===========================================================
	[Conditional("DEBUG")]
	public void discard_all_puzzle_items_debug()
	{
		List<ItemCollectable> collectables_to_process = new List<ItemCollectable>(CollectablesOnField);
		foreach (ItemCollectable item in collectables_to_process)
		{
			m_item_collector.discard_item(item);
		}
	}
}
