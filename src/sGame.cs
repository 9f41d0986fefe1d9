/*
 * Game manager component that subscribes to the global event list, keeps the session play count in
 * PlayerPrefs and holds static version-tracking state. init stores the spawner, the coin drop
 * system and the tutorial popup, loads the play count and subscribes the pause, new-session and
 * force-quit listeners. start_new_session increments the count and fires the new-session event,
 * and once init has run that event also reaches this object's cleanup listener.
 */
using UnityEngine;
using System;
using System.Diagnostics;

//////////////////////////////
// Game manager singleton object class.
//////////////////////////////
public class sGame : MonoBehaviour
{
    public const string DEFAULT_GAME_OBJECT_TAG  = "Untagged";
    private const string APP_INFO_RESOURCE_PATH_NAME= "AppInfo";         
    private const string VERSION_NUMBER_SAVE_KEY = "Version";

    private static float s_previous_version;
    private static float s_current_version;
    private static bool s_first_session_since_versioning    = false;
    private static bool s_first_session_with_new_update     = false;

    private static bool                         s_loaded_version        = false;
    private static AppInfo                      s_app_info            = null;

    private TutorialPopup   m_tutorial_popup;
    private Spawner    m_spawner;
    private CoinDropSystem m_coin_drop_system;

    // "Cached" data (for performance)
    private static readonly EZData.Property<string> _privateVersionStringProperty = new EZData.Property<string>();
    /// <summary>
    /// Write-only: assigning it pushes the string into the shared bindable property.
    /// </summary>
    private static string VersionString { set { sGame._privateVersionStringProperty.Value = value; } }

    //////////////////////////////
    // Play count: the number of sessions the player has started, kept as JSON in the player prefs.
    //////////////////////////////
    public class PlayCount
    {
        private const string PLAY_COUNT_SAVE_KEY = "PlayCount";

        public int count = 0;

        public void increment()
        {
            ++count;
        }

        public void save_to_json()
        {
            // The JSON is built by hand; e.g. a count of 3 is stored as {"count":3}.
            PlayerPrefs.SetString(PLAY_COUNT_SAVE_KEY, "{\"count\":" + count + "}");
        }

        // Reads the count save_to_json wrote.
        public void load_from_json()
        {
            // With nothing saved, the default text gives a count of 0.
            string json = PlayerPrefs.GetString(PLAY_COUNT_SAVE_KEY, "{\"count\":0}");
            // Takes the text after the first colon and trims the closing braces, so {"count":12}
            // becomes "12" and then 12; int.Parse throws a FormatException on text it can't read.
            count = int.Parse(json.Substring(json.IndexOf(':') + 1).TrimEnd('}'));
        }
    }

    /// <summary>
    /// readonly fixes the instance, not its count, which still changes.
    /// </summary>
    public readonly PlayCount play_count = new PlayCount();

    public bool show_save_option_when_loading = true;

    [Conditional("UNITY_EDITOR")]
    private void state_validity_checks() { }

    // Counts the new session and tells the game's listeners that it has started.
    public void start_new_session()
    {
        // Increments only in memory; the count persists only when save_to_json is called.
        play_count.increment();
        // The listeners run after the increment, so any that read the count see the new value.
        EventManager.get_global_event_delegate_list().fire_event_on_start_new_session_event();
    }

    public void init(DialogManager dialog_manager, Spawner spawner, RegenManager regen_manager, ItemHandler item_handler, AdSystem ad_system, GameSpeed game_speed, CoinDropSystem coin_drop_system, TutorialPopup tutorial_popup, Machine machine)
    {
        state_validity_checks();

        m_spawner = spawner;
        m_coin_drop_system = coin_drop_system;
        m_tutorial_popup = tutorial_popup;
        // The saved count is loaded before the listeners are subscribed, so later sessions add to
        // the stored total.
        play_count.load_from_json();

        // Dispatcher setup
        GlobalEventDelegateList delegate_list = EventManager.get_global_event_delegate_list();
        delegate_list.on_application_pause_event += on_application_pause_listener;
        // With this subscription in place, every start_new_session call also runs this object's
        // cleanup listener.
        delegate_list.on_start_new_session_event += on_new_session_clean_up_listener;
        delegate_list.on_application_force_quit_event += on_application_quit_listener;
    }

    public void show_first_player_interaction() { }

    //////////////////////////////
    // Version Handling
    //////////////////////////////
    private static void load_version_data() { }

    private static void play_coin_regen_sound() { }

    private void Update() { }

    private static void save_version() { }

    private static void calculate_version_update_data() { }

    private void on_application_pause_listener(bool is_session_ending) { }
    private void on_new_session_clean_up_listener() { }
    private void on_application_quit_listener() { }
}
