using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This script can be used for simple in-game drop-down menus, such as resolution selection, language selection,
/// or simple character creation aspects such as class (warrior/mage/etc) and equipment selection.
/// </summary>

[ExecuteInEditMode]
public class UIMultiPopupList : MonoBehaviour
{
	public enum Position
	{
		/// <summary>
		/// The list will automatically open either upwards or downwards in order to fit on the screen. This is the default setting.
		/// </summary>

		Auto,

		/// <summary>
		/// The list will always open upwards, unless the game window is too small and the list can't be moved higher.
		/// </summary>

		Above,

		/// <summary>
		/// The list will always open downwards, unless the game window is too small and the list can't be moved lower.
		/// </summary>

		Below,
	}

	public delegate void OnSelectionChange (string item);

	static public UIMultiPopupList current;

	public UIAtlas atlas;
	public UIFont font;
	public UILabel textLabel;
	public string backgroundSprite;
	public string highlightSprite;
	public Position position = Position.Auto;
	public List<string> items = new List<string>();
	public float textScale = 1f;
	public bool isAnimated = true;
	public bool isLocalized = false;
	public GameObject eventReceiver;
	public string functionName = "OnSelectionChange";
	public OnSelectionChange onSelectionChange;

	[HideInInspector][SerializeField] string mSelectedItem;
	
	UIPanel mPanel;
	GameObject mChild;
	UISprite mBackground;
	UISprite mHighlight;
	UILabel mHighlightedLabel = null;
	List<UILabel> mLabelList = new List<UILabel>();
	float mBgBorder = 0f;

	const float animSpeed = 0.15f;

	/// <summary>
	/// Current selection.
	/// </summary>

	public string selection
	{
		set
		{
		}
	}

	bool handleEvents
	{
		set
		{
		}
	}

	void Start () { }

	void OnLocalize (Localization loc) { }

	void Highlight (UILabel lbl, bool instant) { }

	void OnItemHover (GameObject go, bool isOver) { }

	void Select (UILabel lbl, bool instant) { }

	void OnItemPress (GameObject go, bool isPressed) { }

	void OnKey (KeyCode key) { }

	void OnSelect (bool isSelected) { }

	void AnimateColor (UIWidget widget) { }

	void AnimatePosition (UIWidget widget, bool placeAbove, float bottom) { }

	void AnimateScale (UIWidget widget, bool placeAbove, float bottom) { }

	void Animate (UIWidget widget, bool placeAbove, float bottom) { }

	void OnClick () { }

	/// <summary>
	/// Open or close the drop-down list.
	/// </summary>

	public void Open () { }

	/// <summary>
	/// Close the drop-down list.
	/// </summary>

	public void Close () { }
}
