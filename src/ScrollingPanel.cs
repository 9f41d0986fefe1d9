using System.Collections.Generic;
using UnityEngine;

// Handles scrolling an object around, in a similar way to mobile phone user interfaces.
//
public class ScrollingPanel : MonoBehaviour, IDialogCallbacks
{
    private const float BANNER_HEIGHT = 99.0f; // make sure this is accurate
	private const float MENU_HEIGHT = 59.0f; // make sure this is accurate,
    private const float OVERSCROLL_LIMIT_X = 0.0f;
    private const float OVERSCROLL_LIMIT_Y = 50.0f;
    private const float SEEK_SPEED_MIN = 15.0f;
    
    private const float SCROLL_DELTA_TO_MOMENTUM_FACTOR = 20.0f;
    private const float MOMENTUM_BLEED_STRENGTH = 50.0f;
    private const float MAX_MOMENTUM_SPEED = 300.0f;

    private float m_seek_speed;

    [SerializeField]
    private GameObject m_object_to_scroll;
    [SerializeField]
    private float m_button_click_max_distance;

    // The scale of items in this panel is modified by the dimensions of the active screen. Consider the golden
    // horses section of the shop: it is designed for an iPhone and iPad respectively, is the same size on both
    // devices, and expects to be rendered at a specific resolution. For that reason it has the following
    // properties to define its natural scale.
    [SerializeField]
    private int m_base_height;
    [SerializeField]
    private float m_base_aspect_ratio;
    
    [SerializeField]
    private List<ScrollingPanelMarker> m_markers; // all markers that define target locations within the panel for seek operations
    
    [SerializeField]
    private bool m_start_at_max;

    private bool m_is_dragging;
    private float m_manual_height;
    private bool m_is_seeking_target;

    [SerializeField]
    private string m_cached_position_registry_name; // the registry the position is saved to when we exit the scene
    private INamedValueRegistry m_value_registry;
    private SmartValue<float> m_cached_position_value_x;
    private SmartValue<float> m_cached_position_value_y;

    private Transform m_transform_to_scroll;

    private bool m_scrolling_ranges_initialized = false;

    private static bool s_is_scrolling_disabled;

    /// <summary>
    /// A value the panel shows, given by the named values it binds to.
    /// </summary>
    public class ScrollingPanelValue
    {
        public NamedValueRegistry named_values;
    }

    private readonly Queue<ScrollingPanelValue> m_queued_values = new Queue<ScrollingPanelValue>();

    /// <summary>
    /// Queues the values to be shown in the panel after the ones already waiting.
    /// </summary>
    public void enqueue_objects(List<ScrollingPanelValue> values)
    {
        foreach (ScrollingPanelValue value in values)
        {
            m_queued_values.Enqueue(value);
        }
    }
    
    void IDialogCallbacks.on_parameters(Dictionary<DialogParamType, object> param_list) {}
    void IDialogCallbacks.on_enable() { }
    void IDialogCallbacks.on_disable() { }
    void IDialogCallbacks.on_showing() { }
    void IDialogCallbacks.on_shown() { }
    void IDialogCallbacks.on_create() { }
    void IDialogCallbacks.on_destroy() { }
    void IDialogCallbacks.on_covering() { }
    void IDialogCallbacks.on_covered() { }
    void IDialogCallbacks.on_uncovering() { }
    void IDialogCallbacks.on_uncovered() { }
    void IDialogCallbacks.on_hiding() { }
    void IDialogCallbacks.on_hidden() { }

    /// <summary>
    /// Is scrolling disabled? Temporarily (e.g. the user presses and releases).
    /// </summary>
    public static bool IsScrollingDisabled
    {
        set
        {
            // When this panel is disabled, the shop cannot be scrolled at all - not even small amounts.
            // Use this when the user needs to touch an element which is larger than the Shop_Clipping panel,
            // and we don't want a prior press to start scrolling the shop.
            s_is_scrolling_disabled = value;
        }
    }

    /// <summary>
    /// Awake is called when the script instance is being loaded.
    /// </summary>
    private void Awake()
    {
        validity_checks();
    }

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    private void validity_checks()
    {
    }

    /// <summary>
    /// Update is called once per frame
    /// </summary>
    private void Update()
    {
        update_position();    
        update_boundaries();           
    }

    /// <summary>
    /// Update position is responsible for the following:
    /// 
    /// 1) Managing dragging shop items up and down.
    /// 2) Apply momentum to continue scrolling after the user has finished dragging.
    /// 3) Snap to the appropriate boundary when the shop has been exceeded.
    /// </summary>
    private void update_position()
    {        
    }

    /// <summary>
    /// Callback from the input manager, receives results in nsc space.
    /// </summary>
    /// <param name="touch_results"></param>
    public void on_game_object_touched_listener(List<TouchResult> touch_results)
    {
        // Check for the case when the user has released their grip, and we need to move on
        // and cease dragging.
        //
        m_is_dragging = false;
    }

    /// <summary>
    /// Bleed off momentum so the shop has all the properties of slowly deaccelerating over time.
    /// </summary>
    private void bleed_momentum()
    {
    }

    /// <summary>
    /// Update Boundaries is responsible for maintaining the soundaries of the shop based on the
    /// shop scale, which can change depending upon the screen size of the device.
    /// 
    /// This method may fight against other flows within update_position that modify the shop
    /// to work around boundary states.
    /// </summary>
    private void update_boundaries()
    {
    }

    #region Scrolling Markers
    public void add_marker(ScrollingPanelMarker marker)
    {
    }

    /// <summary>
    /// Seeks to a target in the panel smoothly (with time). Provided the position is valid.
    /// </summary>
    /// <param name="target_name"></param>
    public void seek_to_target(string target_name)
    {
    }

    /// <summary>
    /// Jumps to a target in the panel instantly. Provided the position is valid.
    /// </summary>
    /// <param name="target_name"></param>
    public void jump_to_target(string target_name)
    {
    }

    /// <summary>
    /// Moves to a target in the panel smoothly (with time). Provided the position is valid.
    /// </summary>
    /// <param name="target_name"></param>
    public void move_to_target(string target_name)
    {
    }

    private void set_target(Vector2 position_in_marker_space)
    {
    }
    #endregion

    /// <summary>
    /// Initializes values for the ranges of movement, determined by the current number of markers.
    /// </summary>
    private void initialize_scrolling_ranges()
    {
    }
}
