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
}
