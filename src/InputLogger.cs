using System.Collections.Generic;
using UnityEngine;

// Use this class to log the inputs sent to the game and play them back at a later date.
//
public static class InputLogger
{
    private class InputData
    {
        public float  time;
        public string target;
        
        public InputData()
        {
            time   = 0.0f;
            target = string.Empty;
        }
    };
    
    private const float FIRST_STEP_START_TIME = 10.0f; // this is required due to the special way scrolling works in the shop, which makes the shop off by a second or so
    private static SortedList<string, InputData> s_sorted_input_data = null;
    
    private static Menus s_menu_script = null;
    
    private static bool s_scene_ready_to_start;
    private static bool s_has_inited;

    private static float s_time_reduction;
    private static float s_send_input_timer;
    private static int s_data_index;
    private static int s_times_repeated;
    private static string s_input_loop_file_name = "";
    private static bool s_automated_input_running;
    private static bool s_logging_input;

    public static string InputLoopFileName
    {
        set
        {
        }
    }

    public static bool AutomatedInputRunning
    {
        set
        {
        }
    }

    public static void save_input_data( string file_name )
    {
    }

    public static void init( Menus menu_script )
    {        
        s_menu_script = menu_script;

        WelcomeScreen.on_loading_countdown_finished_event += loading_countdown_finished_listener;
    }
    
    public static void loading_countdown_finished_listener()
    {
    }
    
    public static void begin_logging()
    {
    }

    public static void end_logging()
    {
    }
    
    public static void input_received_listener( List<TouchResult> touch_results )
    {
    }
    
    [System.Diagnostics.Conditional("DEBUG")]
    public static void track_input_action( string action )
    {        
    }
     
    private static void add_input_step( Vector2 position, string target )
    {        
    }

    public static void update( float deltaTime, bool save_screenshots )
    {
    }

    private static void log_metric_data_to_file( string file_name )
    {       
    }
}
