/*
 * Sets the NGUI root's manual width so the UI stretches horizontally with the screen's aspect
 * ratio. The width is recomputed on Awake and on each enable, and ExecuteInEditMode makes this
 * happen in the editor too.
 */
using UnityEngine;
using System.Diagnostics;

[ExecuteInEditMode]
[RequireComponent(typeof(UIRoot))]
public class NGUIHorizontalAspectRatioFixer : MonoBehaviour
{
	[SerializeField] private Camera m_camera;
	[SerializeField] private int m_base_height;
	[SerializeField] private float m_base_aspect_ratio;

	private UIRoot m_ui_root;

	private void Awake()
	{
		this.validity_checks();

		this.m_ui_root = this.GetComponent<UIRoot>();

		this.update_aspect_ratio();

		return;
	} // Awake()

	[Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
		if (m_camera == null) { UnityEngine.Debug.LogError("Error: No Camera assigned in inspector"); }
		return;
	} // validity_checks()

	private void update_aspect_ratio()
	{
		float ui_aspect_ratio = (float)Screen.width / (float)Screen.height;
		float ratio_of_aspect_ratios = ui_aspect_ratio / this.m_base_aspect_ratio;
		// With a base height of 640, a base ratio of 1.5 and a 2048×1536 screen, the screen ratio
		// is 1.333. The ratio of ratios is 0.889, and the width becomes 568 after truncation.
		this.m_ui_root.manualWidth = (int)(this.m_base_height * ratio_of_aspect_ratios);

		return;
	} // update_aspect_ratio()

	private void OnEnable()
	{
		this.update_aspect_ratio();
		return;
	} // OnEnable()
} // public class NGUIHorizontalAspectRatioFixer : MonoBehaviour
