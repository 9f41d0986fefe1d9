/*
 * Fires the bound command when a click arrives within duration milliseconds of
 * UICamera.lastClickTime. For example, the default 500 gives a 0.5-second window.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("NGUI/NData/OnDoubleClick Binding")]
public class NguiOnDoubleClickBinding : NguiCommandBinding
{
	public double duration = 500;

	override public void Awake() {
		base.Awake();
	}
	
	public void OnClick()
    {
		if (Time.realtimeSinceStartup - UICamera.lastClickTime  <= (0.001 * duration))
		{
		    if (_command is System.Action)
		        (_command as System.Action)();
		    else if (_command is System.Action<GameObject>)
		        (_command as System.Action<GameObject>)(gameObject); // Equivalent to item click binding
		}
	}
}
