/*
 * Holds the options for automated runs: case studies, each a named set of cases with a stored
 * choice, loop and repeat counts, screenshot, auto-exit and interstitial flags, and the input-loop
 * files on offer. Most setters write into an EZData Property or Collection field. Most of those
 * fields are static, so one value is shared by every AutomationSetup rather than kept per
 * instance. A shared static keyboard handle and a completion event let callers collect text from
 * the on-screen keyboard.
 */
using UnityEngine;
using EZData;

/// <summary>
/// One serialized case study: a display name, a player_pref string and the case names that can be
/// chosen.
/// </summary>
[System.Serializable]
public class CaseStudyData
{
	public string name;
	public string player_pref;
	public string[] cases;
    /// <summary>
    /// HideInInspector keeps chosen_case out of the inspector, so only code sets it.
    /// </summary>
    [HideInInspector]
    public int chosen_case;
}

public class AutomationSetup : MonoBehaviour 
{
	private static AutomationSetup s_instance = null;
	
	/// <summary>
	/// Static properties like this one hold a single value shared by every AutomationSetup. The
	/// non-static fields beside them (screenshots, the case study list and the selected study)
	/// belong to each instance.
	/// </summary>
	private static readonly Property<int> _privateNumCasesInStudyProperty = new Property<int>();
	private readonly Property<bool> _privateSaveScreenshotsProperty = new Property<bool>();
	private static readonly Property<int> _privatePanelIndexProperty = new Property<int>();
	private static readonly Property<bool> _privateInputDataFoundProperty = new Property<bool>();
	private static readonly Property<bool> _privateExitWhenFinishedProperty = new Property<bool>();
	private static readonly Property<bool> _privateShouldResetUIBetweenLoopsProperty = new Property<bool>();
	private static readonly Property<bool> _privateAutoCloseInterstitialProperty = new Property<bool>();
    /// <summary>
    /// Static, so the list of input loop options is the same for every instance.
    /// </summary>
    private static readonly Collection<InputLoopOption> _privateInputLoopListProperty = new Collection<InputLoopOption>();  
	private static readonly Property<int> _privateTimesToRepeatProperty = new Property<int>();
    private readonly Collection<CaseStudyItem> _privateCaseStudiesList = new Collection<CaseStudyItem>();
    private readonly Property<int> _privateStudySelectedProperty = new Property<int>();

    private int m_current_case_study = 0;
    private bool m_in_main_scene = false;
    
	[SerializeField]
	private UIPanel[] m_option_panels_in_the_scene;
    
    /// <summary>
    /// Public and static, so the keyboard handle is shared by all instances and visible to any
    /// caller.
    /// </summary>
    public static TouchScreenKeyboard s_keyboard_input = null;
    /// <summary>
    /// Because the event is static, a handler added here stays subscribed across instances and
    /// scene loads until it is removed.
    /// </summary>
    public static event System.Action<string> keyboard_input_complete_event;
    
    private bool m_force_case;
    private bool m_force_input;
    
    private int m_previous_playhaven_request_id = -1;
    /// <summary>
    /// Stays null until MetricsFileName is set. Being static, it is shared by every instance.
    /// </summary>
    private static string m_metrics_file_name = null;
	
    public bool ForceCase
	{
		set {}
	}
	                 
	public bool ForceInput
	{
        set {}
	}
	
	public static string MetricsFileName
	{   
        set
        {
            m_metrics_file_name = value;
        }
	}
	
	/// <summary>
	/// Write-only: the count goes into the shared static property, so setting it changes it for
	/// every instance.
	/// </summary>
	public static int NumCasesInStudy
	{   
        set
        {
            _privateNumCasesInStudyProperty.Value = value;
        }
	}
	
	public static int PanelIndex
	{   
        set
        {
            _privatePanelIndexProperty.Value = value;
        }
	}
    
    /// <summary>
    /// Unlike the static properties around it, this writes to the instance's own field.
    /// </summary>
    public bool SaveScreenshots
    {   
        set
        {
            _privateSaveScreenshotsProperty.Value = value;
        }
    }

	/// <summary>
	/// Case studies set in the inspector, each with its own case names and chosen_case.
	/// </summary>
	[SerializeField] 
	private CaseStudyData[] m_case_studies;

	public static bool InputDataFound
	{   
        set
        {
            _privateInputDataFoundProperty.Value = value;
        }
	}

	public static bool ExitWhenFinished
	{   
        set
        {
            _privateExitWhenFinishedProperty.Value = value;
		}
	}

	public static bool ShouldResetUIBetweenLoops
	{   
        set
        {
            _privateShouldResetUIBetweenLoopsProperty.Value = value;
        }
	}

	public static bool AutoCloseInterstitial
	{   
		set 
		{
            _privateAutoCloseInterstitialProperty.Value = value;
		}
	}

	/// <summary>
	/// The count is stored as given, with no range check here, so zero or negative values pass
	/// through.
	/// </summary>
	public static int TimesToRepeat
	{   
        set 
        { 
            _privateTimesToRepeatProperty.Value = value; 
        }
	}

    public int StudySelected
    {
        set {}
    }
    
    //Awake()
	private void Awake()
	{
    } //Awake()	
	
	private void OnLevelWasLoaded( int level )
	{
    } //OnLevelWasLoaded()
    
    //add_playhaven_listener()
    private void add_playhaven_listener()
    {
    } //End add_playhaven_listener()
	
	/// <summary>
    /// Clear the player pref for each of the case studies and change to the default case
    /// </summary>
	public void clear_all_settings()
	{
	} //End clear_all_settings
	
	/// <summary>
    /// Change the case study that is currently selected
    /// </summary>
    /// <param name="case_study">The case study item the user has selected</param>
	public void change_case_study( CaseStudyItem case_study )
	{
	} //End change_case_study()
	
	/// <summary>
    /// Apply the players preset int value to the case study
    /// </summary>
    public void apply_player_pref_changes()
    {    	
    } //End apply_player_pref_changes()

    public void change_panel( int panel_index )
    {
    } //End change_panel()
	
    /// <summary>
    /// Store the input loop file name into the shop for processing when the scene starts
    /// </summary>
    private void load_input_loops_file_info()
    {
    } //load_input_loops_file_info()
    
    public void toggle_auto_exit()
    { 
    } //End toggle_auto_exit()

	public void toggle_screenshots()
    {        
    } //End toggle_screenshots()

    public void toggle_auto_close_interstitials()
	{		
    } //End toggle_auto_close_interstitials()
	
    private void setup_case_studies()
	{
	} //End setup_case_studies()
	
	public void reset_unsaved_case_selections()
	{
	} //End reset_unsaved_case_selections()
	
	public void setup_input_automation_options( string file_name )
	{
	} //End setup_input_automation_option()

    private void Update()
    {
    } //End Update()

    private void initialize_metrics_file( string file_name )
    {
    }
    
    private void playhaven_did_display_content_listener( int request_id )
    {
    }//playhaven_did_display_content_listener()    
    
    /// <summary>
    /// Only the listener, the starting text and the keyboard type are required. The remaining flags
    /// default to false and the placeholder to null.
    /// </summary>
    public static void open_keyboard( System.Action<string> keyboard_listener, string text, TouchScreenKeyboardType type, bool auto_correct = false, bool multiline = false, bool secure = false, bool alert = false, string placeholder = null )
    {       
    } //open_keyboard()    

    public void keyboard_input_listener( string text )
    {
    } //End keyboard_input_listener()  

    /// <summary>
    /// Nested EZData context for one input loop file, keeping its file name in its own string
    /// property.
    /// </summary>
    public class InputLoopOption : Context
    {
        private readonly Property<string> _privateFileNameProperty = new Property<string>();

        public string FileName
        {
            set
            {
            }
        }

        public void on_click()
        {
        }
    }

    public void start_input_logging()
    {
    }//start_input_logging()
} //End AutomationSetup
