/*
 * Runs the first-time tutorial and the coin shop tutorial. Each is a series of sections opened as
 * dialogs, and the section index and tip flags are kept in saved values so progress survives
 * restarts. init reads that progress, resets the session flags and opens the prizes screen.
 * awake_tutorial_popup decides whether a section should start. Completing a section's screens
 * advances and saves its index and closes its dialog, while the destroy listeners clear the active
 * flags whether or not the section finished.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class TutorialPopup : MonoBehaviour, EZData.IPropertyAccessor {
	private const int SINGLE_DROP_TIP_COINS_COLLECTED_ID = -1;
	private const int TRIPLE_COIN_TIP_ID = 3;
	private const int COIN_ATTACK_TIP_ID = 4;
	private const string SINGLE_DROP_TIP_SAVE_KEY = "got_single-drop_tip_once";
	private const string TRIPLE_COIN_TIP_SAVE_KEY = "got_triple-coin_once";
	private const string COIN_ATTACK_TIP_SAVE_KEY = "got_coin-attack_once";
	/// <summary>
	/// Tip values: 0 means the tip is still due, and 1 means it has been given.
	/// </summary>
	private const int TIP_ACTIVE_SAVE_VALUE = 0;
	private const int TIP_INACTIVE_SAVE_VALUE = 1;
	private const int COINS_COLLECTED_BEFORE_SINGLE_DROP_TIP = 5;
	private const int MIN_LEVEL_TO_DISPLAY_TRIPLE_COIN_TIP = 3;
	private const int TRIPLE_COIN_COUNT_BEFORE_SHOWING_TIP = 3;
	private const int DROPPED_COIN_COUNT_FOR_SINGLE_DROP_TIP_ACTIVATION = 1;

	/// <summary>
	/// Number of FTUE sections. A saved section index at or above it means the FTUE is finished.
	/// </summary>
	private const int NUMBER_OF_FTUE_TUTORIAL_SECTIONS = 3;
	private const string TUTORIAL_SECTION_SAVE_KEY = "tutorial_section";
	private const int NUMBER_OF_COIN_SHOP_TUTORIAL_SECTIONS = 1;
	private const string COIN_SHOP_TUTORIAL_SECTION_SAVE_KEY = "coin_shop_tutorial_section";
	private const int TUTORIAL_DEFAULT_INDEX = 0;

	/// <summary>
	/// Written by set_animator and read by timer. A tip pause ends m_num_seconds_delay real-time
	/// seconds after m_pause_start.
	/// </summary>
	private float m_num_seconds_delay;
	private float m_pause_start;
	private int m_num_single_drops;
	private int m_num_triple_coins;
	private int m_got_single_drop_tip_once;
	private int m_got_triple_coin_once;
	private int m_got_coin_attack_once;
	/// <summary>
	/// Index of the FTUE section to play next. It is loaded from the save key and capped at the
	/// section count when advanced.
	/// </summary>
	private int m_gameplay_tutorial_section_index;
	private int m_coin_shop_tutorial_popup_index;

	private DialogManager m_dialog_manager;
	private AdSystem m_ad_system;

	/// <summary>
	/// One loader per FTUE section, indexed by the section index.
	/// </summary>
	[SerializeField] private ResourceLoader[] m_FTUE_tutorial_sections;
	[SerializeField] private ResourceLoader[] m_coin_shop_tutorials;
	[SerializeField] private GameObject m_3d_overlay_camera_object;
	[SerializeField] private GameObject[] m_additional_tutorial_gameobjects;
	[SerializeField] private ResourceLoader m_prizes_screen_resource_loader;

	private TutorialSection m_current_tutorial_section;
	/// <summary>
	/// Copies of m_additional_tutorial_gameobjects keyed by their source object's name. It is
	/// created only when there are such objects, and while it is null a section begins at once.
	/// </summary>
	private Dictionary<string, GameObject> m_additional_tutorial_objects_mapping;
	
	/// <summary>
	/// Static, so shared by all instances. IsTutorialActive writes it, and the puzzle-and-prizes
	/// back handler reads it.
	/// </summary>
	private static bool s_tutorial_is_active;
	/// <summary>
	/// When true, awake_tutorial_popup starts neither tutorial; init clears it.
	/// </summary>
	private static bool s_ignore_player_redirects = false;
	public static bool IgnorePlayerRedirects {
		set {
			s_ignore_player_redirects = value;
		}
	}

	/// <summary>
	/// True from play_ftue_tutorial until the section's screens complete or its dialog is
	/// destroyed. awake_tutorial_popup starts no FTUE section while it is set.
	/// </summary>
	private bool m_using_new_ftue_tutorial;
	private bool m_using_new_coin_shop_tutorial;

	public static bool IsTutorialActive {
		set {
			s_tutorial_is_active = value;
		}
	}

	public bool IsUsingNewFTUETutorial {
		set {
			m_using_new_ftue_tutorial = value;
		}
	}

	public bool IsUsingNewCoinShopTutorial {
		set {
			m_using_new_coin_shop_tutorial = value;
		}
	}

	/// <summary>
	/// Written through the property accessor, so views bound to the property see the change.
	/// </summary>
	private readonly EZData.Property<bool> _privateIsPrizeButtonSparklingProperty = new EZData.Property<bool> (false);
	public bool IsPrizeButtonSparkling {
		set {
			(this as EZData.IPropertyAccessor).AccessProperty (value, _privateIsPrizeButtonSparklingProperty);
		}
	}

	private readonly EZData.Property<bool> _privateFTUETutorialActiveProperty = new EZData.Property<bool> (false);
	public bool FTUETutorialActive {
		set {
			(this as EZData.IPropertyAccessor).AccessProperty (value, _privateFTUETutorialActiveProperty);
		}
	}

	void Awake() {
	}

	public void init(DialogManager dialog_manager, ItemHandler item_handler, 
	                 AdSystem ad_system, GameSpeed game_speed, 
	                 CoinDropSystem coin_drop_system, Machine machine) {
		m_dialog_manager = dialog_manager;
		m_ad_system = ad_system;

		m_gameplay_tutorial_section_index = SaveLoad.get_int (TUTORIAL_SECTION_SAVE_KEY, TUTORIAL_DEFAULT_INDEX);
		// The saved index is clamped to the last loader, so a finished FTUE still finds a section:
		// with three loaders, index 3 or 5 reads index 2.
		m_current_tutorial_section = m_FTUE_tutorial_sections[Mathf.Min(m_gameplay_tutorial_section_index, m_FTUE_tutorial_sections.Length - 1)].GetComponent<TutorialSection>();

		m_coin_shop_tutorial_popup_index = SaveLoad.get_int (COIN_SHOP_TUTORIAL_SECTION_SAVE_KEY, TUTORIAL_DEFAULT_INDEX);

		m_got_single_drop_tip_once = SaveLoad.get_int (SINGLE_DROP_TIP_SAVE_KEY);
		m_got_triple_coin_once = SaveLoad.get_int (TRIPLE_COIN_TIP_SAVE_KEY);
		m_got_coin_attack_once = SaveLoad.get_int (COIN_ATTACK_TIP_SAVE_KEY);

		// Each init resets these session flags, because the static values outlive any one
		// instance.
		TutorialPopup.IsTutorialActive = false;
		m_using_new_ftue_tutorial = false;
		m_using_new_coin_shop_tutorial = false;

		s_ignore_player_redirects = false;

		// The next line uses the object at once, so this relies on the loader calling back before
		// open_dialog returns, which is the only case where a dialog is returned.
		var prizes_screen_object = m_dialog_manager.open_dialog (m_prizes_screen_resource_loader, DialogManager.ClosedDialog.Other);
		var prizes_screen_callbacks = prizes_screen_object.GetComponent<PuzzleAndPrizesDialog> ();
		uint prizes_points_required = prizes_screen_callbacks.PointsRequired;
		int coin_transition_time = 3;
		TO_AddResult prizes_time_out = game_speed.m_TO_getter.addTimePlusOverride (prizes_points_required, coin_transition_time, PuzzleAndPrizes.NAME);
		// Closing the prizes screen deletes the timeout added for it.
		prizes_screen_callbacks.m_close_callback = () => {
			prizes_time_out.deleteTO ();
		};
		// The puzzle check is available only on the free spin screen while the last payout counts
		// as free spinning.
		prizes_screen_callbacks.IsPuzzleCheckAvailable = () => {
			return Menus.CurrentScreen == ScreenType.FREE_SPIN && CommandCenter.isFreeSpinning (game_speed.m_TO_getter.m_last_payout);
		};

		SlotReelManager.forceStaticAnimation = false;
		game_speed.m_TO_getter.setPermanentGameSpeed (1);
		CommandCenterFTUE.Instance.showHub = false;

		// A finished FTUE marks the single-drop tip as given and hides the tutorial tips.
		if (SaveLoad.get_int (TUTORIAL_SECTION_SAVE_KEY, TUTORIAL_DEFAULT_INDEX) >= NUMBER_OF_FTUE_TUTORIAL_SECTIONS) {
			SaveLoad.set_int (SINGLE_DROP_TIP_SAVE_KEY, TIP_INACTIVE_SAVE_VALUE);
			TutorialEvents.hideTutTips = true;
		}
	}

	public void play_ftue_tutorial() {
		m_using_new_ftue_tutorial = true;
		TutorialPopup.IsTutorialActive = true;
		// The index is used without clamping, so it must be below the number of loaders.
		// awake_tutorial_popup calls this only while the index is below
		// NUMBER_OF_FTUE_TUTORIAL_SECTIONS.
		m_FTUE_tutorial_sections[m_gameplay_tutorial_section_index].LoadResource((resource_object) => {
			// Opened as ClosedDialog.Tutorial, so has_dialog_type("Tutorial") reports it and
			// awake_tutorial_popup starts no second section while it is open.
			var tutorial_object = m_dialog_manager.open_dialog(resource_object, DialogManager.ClosedDialog.Tutorial);
			var dialog_base = tutorial_object.GetComponent<DialogBase>();
			// Raised from DialogBase.shutdown when the dialog manager hides this dialog.
			dialog_base.on_destroy_event += ftue_tutorial_closed;

			m_3d_overlay_camera_object.SetActive(true);

			m_current_tutorial_section = tutorial_object.GetComponent<TutorialSection>();
			if (m_current_tutorial_section == null) {
				Debug.LogError("Tutorial sections must contain a component which inherits from TutorialSection.cs!");
			}
			DebugDispatch.log("Tutorial Setting up");
			m_current_tutorial_section.machine = MachineContainer.main_machine;
			LinkModal1Button ftue_modal_link_button = m_current_tutorial_section.GetComponentInChildren<LinkModal1Button>();
			if (ftue_modal_link_button != null) {
				ftue_modal_link_button.ftue_modal_dialog_closed = false;
			}

			m_current_tutorial_section.tutorialPopup = this;
			m_current_tutorial_section.coinShopTip = false;
			m_current_tutorial_section.adSystem = m_ad_system;
			// Reparented under this object. The dialog stays in the manager's list, so close still
			// finds it.
			m_current_tutorial_section.transform.parent = this.transform;
			
			// The HUD panel is found by child name under the NGUI controls; every copy below is
			// parented to it.
			GameObject hud_panel = UnityHelper.get_child (fenmero.Hub.nguiControls, "HUD_new_panel");
			if (m_additional_tutorial_gameobjects.Length > 0) {
				m_additional_tutorial_objects_mapping = new Dictionary<string, GameObject>();
				// First Add these stuff to the HUD Panel, because coin information and bigwin FX Are .localScale facked up.
				foreach (var obj in m_additional_tutorial_gameobjects) {
					// Each copy takes its source's local position and scale under the HUD panel.
					GameObject new_obj = (GameObject) Instantiate(obj);
					new_obj.transform.parent = hud_panel.transform;
					new_obj.transform.localPosition = obj.transform.localPosition;
					new_obj.transform.localScale = obj.transform.localScale;
					
					// Checks read the source, and changes go to the copy: a billboard copy that
					// keeps its orientation stops keeping its object state.
					VallaraBillboard billboard = obj.GetComponentInChildren<VallaraBillboard>();
					if (billboard != null) {
						VallaraBillboard new_billboard = new_obj.GetComponentInChildren<VallaraBillboard>();
						if (new_billboard != null) {
							if (new_billboard.keep_orientation == true) {
								new_billboard.keep_game_object_state = false;
							}
						}
					}
					
					FXPlayerHelper fx_player_helper = new_obj.GetComponentInChildren<FXPlayerHelper>();
					if (fx_player_helper != null) {
						// The FX helper is set up with its own fx parent as both arguments and is
						// given its configured particle scale.
						fx_player_helper.setupBase(fx_player_helper.fx_parent.gameObject, fx_player_helper.fx_parent.gameObject);
						fx_player_helper.setParticleScale(fx_player_helper.fx_scale);
					}
					
					SetActiveOnEvent set_active_on_event = obj.GetComponentInChildren<SetActiveOnEvent>();
					if (set_active_on_event != null) {
						SetActiveOnEvent new_set_active_on_event = new_obj.GetComponentInChildren<SetActiveOnEvent>();
						if (new_set_active_on_event != null) {
							// The copy's SetActiveOnEvent is not auto-registered and receives the
							// source's object as its start-active reference.
							new_set_active_on_event.autoRegister = false;
							new_set_active_on_event.setStartActive(set_active_on_event.gameObject);
						}
					}

					// Dictionary.Add throws if two sources share a name.
					m_additional_tutorial_objects_mapping.Add(obj.name, new_obj);
				}
			}

			// Only the first section (saved index 0) gets the player-info animation.
			if (SaveLoad.get_int(TUTORIAL_SECTION_SAVE_KEY) == 0) {
				EZAnimation.ANIM_END_DELEGATE tutorial_anim_end_delegate = ()=>{ m_current_tutorial_section.begin_section (); };
				GameObject tutorial_object_container = m_current_tutorial_section.gameObject;
				GameObject tutorial_machine_container = m_current_tutorial_section.m_tutorial_machine_objects;
				GameObject tutorial_hud_object_container = UnityHelper.get_child(tutorial_object_container.transform, "HUD_Container");
				
				#region Player Info

				if (m_additional_tutorial_objects_mapping != null) {
					GameObject player_coins = UnityHelper.get_child(tutorial_hud_object_container.transform, "credits_info");
					// The copy is looked up under the name read from the game config key, which
					// must match a source object's name.
					string player_coins_name = GameConfig.getKeyString("gameplay_info_player_credits");
					GameObject new_player_coins = null;
					if (m_additional_tutorial_objects_mapping.ContainsKey(player_coins_name)) {
						m_additional_tutorial_objects_mapping.TryGetValue(player_coins_name, out new_player_coins);
					}

					if (new_player_coins != null) {
						new_player_coins.SetActive(true);
						// A missing credits_info object ends the whole load callback here, so the
						// steps after the region are skipped.
						if (player_coins == null) return;
						EZAnimation.GO_value go_player_coins = new EZAnimation.GO_value(player_coins);
						// begin_section is the animation's finish handler. When the animation
						// starts, begin_section is also handed, with 0.5, to an IntPauseCoroutine.
						go_player_coins._onFinished = tutorial_anim_end_delegate;
						PositionKeyFrame start_go_player_coins_pos = new PositionKeyFrame(new_player_coins, go_player_coins, 0);
						Vector3 end_player_coins_pos = new Vector3(0.1f, -1f, 1f);
						PositionKeyFrame end_go_player_coins_pos = new PositionKeyFrame(player_coins, end_player_coins_pos, go_player_coins, hud_panel.transform.position, 100);
						
						EZAnimation.ANIM_END_DELEGATE start_debounce_delegate = m_current_tutorial_section.begin_section;
						
						go_player_coins._onStart = () => {
							new IntPauseCoroutine(0.5f, start_debounce_delegate);
						};
					}
				}
				#endregion
			}

			// The first ifSetActive component in the section is deactivated before the section
			// itself is shown.
			ifSetActive go_coin_shop_button = (ifSetActive)m_current_tutorial_section.GetComponentInChildren(typeof(ifSetActive));
            if (go_coin_shop_button != null) {
                go_coin_shop_button.gameObject.SetActive(false);
            }
		
			m_current_tutorial_section.gameObject.SetActive(true);

			// No player info animation to end first: the section begins now
			if (m_additional_tutorial_objects_mapping == null) {
				m_current_tutorial_section.begin_section();
			}
		});
	}

	// Starts the pause before a tip: the tip's timer runs out the delay from now.
	public void set_animator(float num_seconds_delay) {
		m_num_seconds_delay = num_seconds_delay;
		m_pause_start = Time.realtimeSinceStartup;
	}

	// Waits out the delay of the tip, marks the tip shown and lets the machine play again.
	public System.Collections.IEnumerator timer(string tip_save_key, Machine machine) {
		// Uses real time, so the delay runs even while the time scale is 0. The coroutine yields
		// one frame at a time until m_pause_start + m_num_seconds_delay.
		while (Time.realtimeSinceStartup < m_pause_start + m_num_seconds_delay) {
			yield return null;
		}

		// The tip is marked given only after the wait, then the machine is unpaused. If the
		// coroutine is stopped early, neither step happens.
		SaveLoad.set_int(tip_save_key, TIP_INACTIVE_SAVE_VALUE);
		machine.pause(false);
	}

	// The FTUE section closed, finished or not: the tutorial is over for now.
	private void ftue_tutorial_closed(DialogBase dialog_base) {
		// Unsubscribes first, so this runs once per dialog.
		dialog_base.on_destroy_event -= ftue_tutorial_closed;

		m_3d_overlay_camera_object.SetActive(false);
		m_using_new_ftue_tutorial = false;
		TutorialPopup.IsTutorialActive = false;
	}

	// The coin shop section closed, finished or not: the tutorial is over for now.
	private void coin_shop_tutorial_closed(DialogBase dialog_base) {
		dialog_base.on_destroy_event -= coin_shop_tutorial_closed;

		m_using_new_coin_shop_tutorial = false;
		TutorialPopup.IsTutorialActive = false;
	}

	public void ftue_tutorial_screen_complete() {
		m_using_new_ftue_tutorial = false;
		// The section's screens are done: the next section is the one to play, and its dialog closes
		// whatever dialog lies on top of it
		m_gameplay_tutorial_section_index = Mathf.Min(m_gameplay_tutorial_section_index + 1, NUMBER_OF_FTUE_TUTORIAL_SECTIONS);
		SaveLoad.set_int(TUTORIAL_SECTION_SAVE_KEY, m_gameplay_tutorial_section_index);
		// Cleared because close returns early for a covered dialog.
		m_current_tutorial_section.GetComponent<DialogBase>().is_covered = false;
		m_dialog_manager.close(m_current_tutorial_section.gameObject);
	}

	public void play_coin_shop_tutorial() {
		// Plays only while the saved got_coin_shop flag is false.
		if (!SaveLoad.get_bool ("got_coin_shop")) {
			m_using_new_coin_shop_tutorial = true;
			TutorialPopup.IsTutorialActive = true;
			m_coin_shop_tutorials [m_coin_shop_tutorial_popup_index].LoadResource ((resource_object) => {
				var tutorial_object = m_dialog_manager.open_dialog (resource_object, DialogManager.ClosedDialog.Tutorial);
				var dialog_base = tutorial_object.GetComponent<DialogBase> ();
				dialog_base.on_destroy_event += coin_shop_tutorial_closed;

				m_current_tutorial_section = tutorial_object.GetComponent<TutorialSection> ();
				if (m_current_tutorial_section == null) {
					Debug.LogError ("Tutorial sections must contain a component which inherits from TutorialSection.cs!");
				}
				m_current_tutorial_section.machine = MachineContainer.main_machine;
				m_current_tutorial_section.tutorialPopup = this;
				// Unlike the FTUE path, the section is flagged as a coin shop tip with redirect.
				m_current_tutorial_section.coinShopTip = true;
				m_current_tutorial_section.coinShopTutorialRedirect = true;
				m_current_tutorial_section.transform.parent = this.transform;

				// Begins at once, because the coin shop path has no animation to wait for.
				m_current_tutorial_section.begin_section();
			});
		}
	}
	
	public void coin_shop_tutorial_screen_complete() {
		m_using_new_coin_shop_tutorial = false;
		// Capped at NUMBER_OF_COIN_SHOP_TUTORIAL_SECTIONS, which is 1, so the first completion
		// finishes the coin shop tutorial.
		m_coin_shop_tutorial_popup_index = Mathf.Min(m_coin_shop_tutorial_popup_index + 1, NUMBER_OF_COIN_SHOP_TUTORIAL_SECTIONS);
		SaveLoad.set_int(COIN_SHOP_TUTORIAL_SECTION_SAVE_KEY, m_coin_shop_tutorial_popup_index);
		m_current_tutorial_section.GetComponent<DialogBase>().is_covered = false;
		m_dialog_manager.close(m_current_tutorial_section.gameObject);
	}
	
	private void on_puzzle_and_prizes_back_button_clicked_receiver() {
		// If the FTUE Tutorial is still active disable further machine play
		if (s_tutorial_is_active) {
			MachineContainer.main_machine.disable_input_entirely ();
		}
	}
		
	// Called on each interactive awake in order to immediately go to the
	// popup
	public void awake_tutorial_popup() {
		// FTUE branch: taken while the saved section index is below 3 and redirects are not
		// ignored. A section starts only when no Tutorial-type dialog is open and no FTUE section
		// is in progress.
		if (SaveLoad.get_int (TUTORIAL_SECTION_SAVE_KEY, TUTORIAL_DEFAULT_INDEX) < NUMBER_OF_FTUE_TUTORIAL_SECTIONS &&
				!s_ignore_player_redirects) {
			if (!m_dialog_manager.has_dialog_type("Tutorial") && !m_using_new_ftue_tutorial) {	
				// Switch to the current tutorial section and play it
				int outstanding_tutorial_sections = NUMBER_OF_FTUE_TUTORIAL_SECTIONS - m_gameplay_tutorial_section_index;
				if (outstanding_tutorial_sections >= 1) {
					play_ftue_tutorial();
				}
			}
		} else if (SaveLoad.get_int (COIN_SHOP_TUTORIAL_SECTION_SAVE_KEY, TUTORIAL_DEFAULT_INDEX) < NUMBER_OF_COIN_SHOP_TUTORIAL_SECTIONS &&
				!s_ignore_player_redirects && SaveLoad.get_int(TUTORIAL_SECTION_SAVE_KEY, TUTORIAL_DEFAULT_INDEX) >= NUMBER_OF_FTUE_TUTORIAL_SECTIONS) {	
			// Coin shop branch, reached only after the FTUE is finished and while the saved coin
			// shop index is below 1. It also requires got_coin_shop to be set and no Tutorial
			// dialog or coin shop section in progress.
			if (SaveLoad.get_bool("got_coin_shop") && 
			    !m_dialog_manager.has_dialog_type("Tutorial") && !m_using_new_coin_shop_tutorial) {	
				// Switch to the current tutorial section and play it
				int outstanding_tutorial_sections = NUMBER_OF_COIN_SHOP_TUTORIAL_SECTIONS - m_coin_shop_tutorial_popup_index;
				if (outstanding_tutorial_sections >= 1) {
					play_coin_shop_tutorial();
				}
			}
		}
	}

	public void on_coin_dropped(int dropped_coin_count) {
		// Nothing happens unless the vault has an RSLines item.
		RSVaultObject vault_obj = GameVault.get_vault_item ("RSLines");
		if (vault_obj != null) {
			int current_level = vault_obj.Amount;

			// A drop of at least one coin marks the single-drop tip as given, both in memory and
			// in the save.
			if (dropped_coin_count >= TutorialPopup.DROPPED_COIN_COUNT_FOR_SINGLE_DROP_TIP_ACTIVATION &&
				m_got_single_drop_tip_once == TIP_ACTIVE_SAVE_VALUE) {
				m_got_single_drop_tip_once = TIP_INACTIVE_SAVE_VALUE;
				SaveLoad.set_int(SINGLE_DROP_TIP_SAVE_KEY, TIP_INACTIVE_SAVE_VALUE);
			}

			// With at least 3 dropped coins, the triple-coin tip is marked given only while the
			// saved FTUE index is 0 and a player_level key exists.
			if (dropped_coin_count >= TutorialPopup.MIN_LEVEL_TO_DISPLAY_TRIPLE_COIN_TIP && m_got_triple_coin_once == TIP_ACTIVE_SAVE_VALUE
			    && SaveLoad.get_int(TUTORIAL_SECTION_SAVE_KEY) == 0 && SaveLoad.has_key("player_level")) {
				m_got_triple_coin_once = TIP_INACTIVE_SAVE_VALUE;
				SaveLoad.set_int(TRIPLE_COIN_TIP_SAVE_KEY, TIP_INACTIVE_SAVE_VALUE);
			}
		}
	}
}
