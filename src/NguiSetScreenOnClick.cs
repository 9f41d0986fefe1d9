/*
 * On an NGUI click, requests the screen chosen in the inspector through Menus.set_screen as an
 * unforced change. The change is applied in Menus' next LateUpdate.
 */
using UnityEngine;
using System;
using System.Diagnostics;

[Serializable]
public class NguiSetScreenOnClick : MonoBehaviour
{
	[SerializeField] private ScreenType m_screen;

	private void Awake()
	{
		this.validity_checks();

		return;
	} // Awake()

	[Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
		return;
	} // validity_checks()

	private void OnClick()
	{
		Menus.set_screen(m_screen, false);
		
		return;
	} // OnClick()
} // NguiSetScreenOnClick
