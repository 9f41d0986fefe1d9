/*
 * Scales a screen of the user interface by its rule, and keeps every scaled screen in dialogMap
 * by that rule so others can reach it.
 */
using System.Collections.Generic;
using UnityEngine;

// The rules by which the screens are scaled.
public enum ScalableUiRule
{
	MAIN_LOBBY,
} // ScalableUiRule

public class WTSUIScaler : MonoBehaviour
{
	public static Dictionary<ScalableUiRule, MonoBehaviour> dialogMap = new Dictionary<ScalableUiRule, MonoBehaviour>();

	[SerializeField] private ScalableUiRule m_rule;
	[SerializeField] private MonoBehaviour m_scaled_screen;

	//==========================================================================
	private void Awake()
	{
		WTSUIScaler.dialogMap[m_rule] = m_scaled_screen;

		return;
	} // Awake()

	//==========================================================================
	private void OnDestroy()
	{
		if (WTSUIScaler.dialogMap.ContainsKey(m_rule) && WTSUIScaler.dialogMap[m_rule] == m_scaled_screen)
		{
			WTSUIScaler.dialogMap.Remove(m_rule);
		} // if

		return;
	} // OnDestroy()
} // WTSUIScaler
