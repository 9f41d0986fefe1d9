using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

////////////////////////////////////
// This C# file contains a class for the WelcomeScreen.
////////////////////////////////////
public class WelcomeScreen : MonoBehaviour
{
    public static event Action on_loading_countdown_finished_event;

    [SerializeField] private ResourceLoader m_resource_bar_loader = null;

    [SerializeField] private Renderer   RENDERER_T_CONTINUE         = null;

    [SerializeField] private GameObject OBJ_B_CONTINUE              = null;

    [SerializeField] private GameObject OBJ_B_WHY                   = null;
    [SerializeField] private Renderer   RENDERER_T_WHY              = null;

    [SerializeField] private TextMesh   TEXT_LOADING                = null;

    private GameObject m_down_button;
    private const int WELCOME_SCREEN_BUTTON_RENDER_QUEUE = 10000;

    private static bool s_loading_countdown_shown = false;
    private static RegenManager s_regen_manager = null;

    void Awake() { }
    [Conditional("UNITY_EDITOR")] private void validity_checks() { }

    public static void init(RegenManager regen_manager)
    {
        s_regen_manager = regen_manager;

        return;
    } // init()

    public void OnEnable() { }

    private void show_continue_button() {}
    private void set_rendering() {}

    //////////////////////////////
    // Button Handling
    //////////////////////////////
    private void on_touched_event_listener(List<TouchResult> touch_results) { }
    private void button_down(GameObject touched_object) { }
    private void button_up(GameObject touched_object) { }
    private void button_cancel(GameObject touched_object) { }

    //////////////////////////////
    // Coroutines
    //////////////////////////////
    private IEnumerator loading_countdown_coroutine()
    {
        yield break;
    }
}
