/*
 * On NGUI's OnSubmit message, passes the UIInput text to a string command, or this GameObject to a
 * GameObject command. A UIInput is required on this GameObject.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("NGUI/NData/OnTextCommit Binding")]
public class NguiOnTextCommitBinding : NguiCommandBinding
{
    void OnSubmit()
    {
        string currentInput = gameObject.GetComponent<UIInput>().value;

        if (_command is System.Action<string>)
            (_command as System.Action<string>)(currentInput);
        else if (_command is System.Action<GameObject>)
            (_command as System.Action<GameObject>)(gameObject); 
    }
}
