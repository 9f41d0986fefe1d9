/*
 * ObjectHighlighter: the outline and highlight colours of a prize for each collection tier, as RGBA values
 * from 0 to 255, set in the inspector.
 */
using UnityEngine;

public class ObjectHighlighter : MonoBehaviour
{
	[SerializeField] private Vector4[] m_tier_level_outline_colors = new Vector4[0];
	[SerializeField] private Vector4[] m_tier_level_highlight_colors = new Vector4[0];

	//==========================================================================
	public Vector4 GetTierLevelOutlineColor(int tier_level)
	{
		return this.m_tier_level_outline_colors[tier_level];
	} // GetTierLevelOutlineColor()

	//==========================================================================
	public Vector4 GetTierLevelHighlightColor(int tier_level)
	{
		return this.m_tier_level_highlight_colors[tier_level];
	} // GetTierLevelHighlightColor()
} // ObjectHighlighter
