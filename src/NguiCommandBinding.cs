/*
 * Resolves _command via UpdateFromOwner, and falls back to UpdateDefaultCommandFromOwner when that
 * returns false.
 */
using System;

[System.Serializable]
public class NguiCommandBinding : NguiBinding {
    protected Delegate _command;

    override public void UpdateBinding() {
        if (!UpdateFromOwner(ref _command))
            UpdateDefaultCommandFromOwner<NguiDelegateBinding>(ref _command);
    }

    /// <summary>
    /// Runs a bound command that takes an index and a GameObject, as registry callbacks do.
    /// </summary>
    protected void Command(int index, UnityEngine.GameObject game_object) {
        if (_command is CallbackRegistryDelegate)
            (_command as CallbackRegistryDelegate)(index, game_object);
        else if (_command is System.Action<int, UnityEngine.GameObject>)
            (_command as System.Action<int, UnityEngine.GameObject>)(index, game_object);
    }
}
