/*
 * A component that shows a Timer on its required TextMesh and takes part in the dialog lifecycle
 * through IDialogCallbacks. One static heartbeat Timer is shared by every widget, next to a
 * one-second TEXT_UPDATE_INTERVAL.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Visual counter for Time Counter / Count Down Timer / Stop Watch Timer
/// </summary>
[RequireComponent(typeof(TextMesh))]
public class TimerWidget : MonoBehaviour, IDialogCallbacks
{
    private const float TEXT_UPDATE_INTERVAL = 1.0f;

    /// <summary>
    /// Instance of TEXT_UPDATE_HEART_BEAT
    /// </summary>
    private static Timer s_text_update_heartbeat_timer = null;
    
    /// <summary>
    /// Defaults to DialogParamType.NONE; a value saved on the component overrides this default.
    /// </summary>
    [SerializeField] private DialogParamType m_parameter = DialogParamType.Invalid;

    private TextMesh m_cached_text_mesh;

    private Timer m_timer;
    private bool m_visible;

    /// <summary>
   /// Called on Click of ButtonType.ANY usually on dialog screen.
   /// </summary>
    void IDialogCallbacks.on_parameters(Dictionary<DialogParamType, object> param_list)
    {
    }
    
    /// <summary>
    /// Called sequentially after Awake() of Unity Cycle
    /// </summary>
    void IDialogCallbacks.on_create()
    {
    }
	
	/// <summary>
    /// First Call on Dialog after instantiaion is complete.
    /// </summary>
    void IDialogCallbacks.on_showing()
    {
    }
	
	/// <summary>
	/// Explicit IDialogCallbacks members like this one can be called only through an
	/// IDialogCallbacks reference, not on a TimerWidget variable.
	/// </summary>
	void IDialogCallbacks.on_covered()
	{
    }
	
    void IDialogCallbacks.on_uncovering()
    {
    }
	
	/// <summary>
    /// Second call on dialog after the instatiation is complete.
    /// </summary>
    void IDialogCallbacks.on_hidden()
    {
    }
	
    void IDialogCallbacks.on_destroy()
    {
    }

    void IDialogCallbacks.on_enable()
    {
    }

    void IDialogCallbacks.on_disable()
    {
    }

    void IDialogCallbacks.on_shown()
    {
    }

    void IDialogCallbacks.on_covering()
    {
    }

    void IDialogCallbacks.on_uncovered()
    {
    }

    void IDialogCallbacks.on_hiding()
    {
    }


    /// <summary>
    /// Unity calls Awake once per instance, before Start.
    /// </summary>
    private void Awake()
    {
    }

    private void Update()
    {
    }

    private void set_timer(Timer timer)
    {
    }

    private void update_text_field_heartbeat_listener()
    {
    }
}
