/*
 * A button component with an inspector step size and a keyboard-input flag, capped at 999
 * repetitions.
 */
using UnityEngine;

public class InputOptionRepeatButton : MonoBehaviour 
{
    [SerializeField]
    private bool m_keyboard_input;
    
    [SerializeField]
    private int m_increment;
    
    private const int MAX_REPETITIONS = 999;
    
    private void OnClick()
    {
    }
    
    private void keyboard_input_listener( string input )
    {
    }    
}
