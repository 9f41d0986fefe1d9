/*
 * Routes the Escape key, which Unity also reports for the Android back button, to screen changes;
 * Awake stores the newest instance, and back_button is static so other code can call it.
 */
using UnityEngine;

public class HardwareButtonInputManager : MonoBehaviour
{
    [SerializeField] private CoinCountPromptBinding m_coin_count_popup;

    private static HardwareButtonInputManager s_instance = null;

    void Awake()
    {
        HardwareButtonInputManager.s_instance = this;
    }

    // The back button (Escape) goes back a screen; on the main screen it brings up the quit prompt.
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            HardwareButtonInputManager.back_button();
        }
    }

    public static void back_button()
    {
        Menus menus = GameObject.FindObjectOfType<Menus>();

        // Besides Main, Invalid and Welcome also open Quit; Quit returns to Main and
        // DialogSettings to Menu; any other screen closes all and returns to main through the
        // Menus object found above.
        switch (Menus.CurrentScreen)
        {
        case ScreenType.Invalid:
        case ScreenType.Welcome:
        case ScreenType.Main:
            Menus.set_screen(ScreenType.Quit, false);
            break;
        case ScreenType.Quit:
            Menus.set_screen(ScreenType.Main, false);
            break;
        case ScreenType.DialogSettings:
            Menus.set_screen(ScreenType.Menu, false);
            break;
        default:
            menus.close_all_and_return_to_main_screen();
            break;
        }
    }
}
