/*
 * Holds inspector-set layout numbers for a puzzle board: base height, banner height, a 960 by 640
 * base aspect ratio, and background height and offset.
 */
using UnityEngine;

public class PuzzleBoardScaleHeight : MonoBehaviour 
{
	[SerializeField] private float m_base_height = 800f;
	[SerializeField] private float m_banner_height = 32f;
	[SerializeField] private float m_base_aspect_ratio = 960f / 640f;
	[SerializeField] private float m_bg_height = 1060f;
	[SerializeField] private float m_bg_offset_y = 0f;


	private void Awake()
	{
		validity_checks();
	}

	[System.Diagnostics.Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
	}
}
