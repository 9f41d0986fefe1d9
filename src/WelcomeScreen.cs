/*
 * Welcome screen that shows a loading text during a two-second countdown, then shows Continue and
 * Why buttons drawn in front of the board. OnEnable switches the menus to the Welcome screen and
 * subscribes to touches, and OnDisable unsubscribes. Touches are filtered to the two buttons. A
 * press records the button, and a release on that same button switches to the main screen and
 * deactivates this object. A static flag lets later enables skip the countdown.
 */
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
    /// <summary>
    /// Raised when the countdown coroutine finishes; it is static, so subscribers need no instance.
    /// </summary>
    public static event Action on_loading_countdown_finished_event;

    [SerializeField] private ResourceLoader m_resource_bar_loader = null;

    [SerializeField] private Renderer   RENDERER_T_CONTINUE         = null;

    [SerializeField] private GameObject OBJ_B_CONTINUE              = null;

    [SerializeField] private GameObject OBJ_B_WHY                   = null;
    [SerializeField] private Renderer   RENDERER_T_WHY              = null;

    [SerializeField] private TextMesh   TEXT_LOADING                = null;

    private GameObject m_down_button;
    /// <summary>
    /// 10000 is above Unity's built-in Overlay queue of 4000, so the button texts draw after the
    /// board.
    /// </summary>
    private const int WELCOME_SCREEN_BUTTON_RENDER_QUEUE = 10000;
    private const float LOADING_COUNTDOWN_SECONDS = 2f;

    /// <summary>
    /// Static, so it outlives this object being disabled or recreated; once it is set, OnEnable
    /// shows the buttons at once.
    /// </summary>
    private static bool s_loading_countdown_shown = false;
    private static RegenManager s_regen_manager = null;

    void Awake()
    {
        validity_checks();

        // The buttons wait hidden until the loading countdown is over.
        OBJ_B_CONTINUE.SetActive(false);
        OBJ_B_WHY.SetActive(false);
    }

    [Conditional("UNITY_EDITOR")] private void validity_checks() { }

    public static void init(RegenManager regen_manager)
    {
        s_regen_manager = regen_manager;
    }

    public void OnEnable()
    {
        Menus.set_screen(ScreenType.Welcome, false);
        InputManager.instance.on_touched_event += on_touched_event_listener;

        if (!s_loading_countdown_shown)
        {
            StartCoroutine(loading_countdown_coroutine());
        }
        else
        {
            show_continue_button();
        }
    }

    private void OnDisable()
    {
        // Pairs with the subscription in OnEnable, so enabling the object again does not add the
        // listener twice.
        InputManager.instance.on_touched_event -= on_touched_event_listener;
    }

    private void show_continue_button()
    {
        TEXT_LOADING.gameObject.SetActive(false);
        OBJ_B_CONTINUE.SetActive(true);
        OBJ_B_WHY.SetActive(true);
        set_rendering();
    }

    // The button texts draw in front of the board.
    private void set_rendering()
    {
        RENDERER_T_CONTINUE.enabled = true;
        RENDERER_T_CONTINUE.material.renderQueue = WELCOME_SCREEN_BUTTON_RENDER_QUEUE;
        RENDERER_T_WHY.enabled = true;
        RENDERER_T_WHY.material.renderQueue = WELCOME_SCREEN_BUTTON_RENDER_QUEUE;
    }

    //////////////////////////////
    // Button Handling
    //////////////////////////////
    private void on_touched_event_listener(List<TouchResult> touch_results)
    {
        foreach (TouchResult touch_result in touch_results)
        {
            GameObject touched_object = touch_result.game_object;
            // Touches on any other object are ignored.
            if (touched_object != OBJ_B_CONTINUE && touched_object != OBJ_B_WHY)
            {
                continue;
            }

            switch (touch_result.phase)
            {
            case TouchResult.Phase.Began: button_down(touched_object); break;
            case TouchResult.Phase.Ended: button_up(touched_object); break;
            case TouchResult.Phase.Canceled: button_cancel(touched_object); break;
            }
        }
    }

    private void button_down(GameObject touched_object)
    {
        // Remembers which button was pressed; the later release must land on the same one.
        m_down_button = touched_object;
    }

    // A button let go where it was pressed leads into the game.
    private void button_up(GameObject touched_object)
    {
        // A release on the other button, or with no recorded press, does nothing; e.g. pressing
        // Continue, sliding to Why and releasing leaves the screen as it is.
        if (touched_object != m_down_button)
        {
            return;
        }

        m_down_button = null;
        Menus.set_screen(ScreenType.Main, false);
        // Deactivating the object triggers OnDisable, which removes the touch listener.
        gameObject.SetActive(false);
    }

    private void button_cancel(GameObject touched_object)
    {
        // Cleared so that a release with no fresh press is ignored.
        m_down_button = null;
    }

    //////////////////////////////
    // Coroutines
    //////////////////////////////
    private IEnumerator loading_countdown_coroutine()
    {
        TEXT_LOADING.gameObject.SetActive(true);

        yield return new WaitForSeconds(LOADING_COUNTDOWN_SECONDS);

        // Set only after the full wait; deactivating the object stops its coroutines, so an
        // interrupted countdown starts over on the next enable.
        s_loading_countdown_shown = true;
        show_continue_button();

        // The check avoids calling a null delegate when nothing is subscribed.
        if (on_loading_countdown_finished_event != null)
        {
            on_loading_countdown_finished_event();
        }

        yield break;
    }
}
