/*
 * Forwards an OnClickNoDrag message to the bound command, passing 1 while the object is active and
 * 0 otherwise.
 */
using System;
using UnityEngine;


[AddComponentMenu("NGUI/NData/OnClickNoDrag Binding (GC)") ]
[System.Serializable]
public class NguiOnClickNoDragBinding : NguiCommandBinding
{
	public NguiOnClickNoDragBinding()
	{
	}
	
	// engine input event
	public void OnClickNoDrag()
	{
		
		Command(NGUITools.GetActive(gameObject) ? 1 : 0, gameObject);
	}	
}
