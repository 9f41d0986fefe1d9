/*
 * Binds a command (a method or delegate found at Path) that the command bindings below it use
 * when their own Path gives none, e.g. one click handler for every item of a list.
 */
using System;
using UnityEngine;

[System.Serializable]
[AddComponentMenu("NGUI/NData/Delegate Binding")]
public class NguiDelegateBinding : NguiBinding
{
	private Delegate m_command = null;

	//==========================================================================
	public override void UpdateBinding()
	{
		base.UpdateBinding();
		UpdateFromOwner(ref m_command);

		return;
	} // UpdateBinding()

	//==========================================================================
	public Delegate get_command()
	{
		if (m_command == null)
		{
			UpdateBinding();
		}

		return m_command;
	} // get_command()
} // NguiDelegateBinding
