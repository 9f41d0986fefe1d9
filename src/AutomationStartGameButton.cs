/*
 * A Unity button component holding an inspector flag that says whether to start the game with the
 * automation settings.
 */
using UnityEngine;

public class AutomationStartGameButton : MonoBehaviour 
{
    [SerializeField]
    private bool m_start_game_with_automation_settings;
    
    private void OnClick()
    {
    }
}
