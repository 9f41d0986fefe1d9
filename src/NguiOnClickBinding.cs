/*
 * On NGUI's OnClick message, invokes the bound command with no arguments, or with this GameObject
 * when the command takes one.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("NGUI/NData/OnClick Binding")]
public class NguiOnClickBinding : NguiCommandBinding
{
    void OnClick()
    {
        if (_command is System.Action)
            (_command as System.Action)();
        else if (_command is System.Action<GameObject>)
            (_command as System.Action<GameObject>)(gameObject); // Equivalent to item click binding
    }
}
