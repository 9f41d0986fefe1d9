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
	bool mHandleEvents = false;

	// The height of one line of the list, before the text scale.
	const float lineHeight = 30f;

	const float animSpeed = 0.15f;

	/// <summary>
	/// Current selection.
	/// </summary>

	public string selection
	{
		get
		{
			return mSelectedItem;
		}
		set
		{
			if (mSelectedItem != value)
			{
				mSelectedItem = value;

				if (textLabel != null)
				{
					textLabel.text = (isLocalized) ? Localization.Get(value) : value;
				}

				current = this;
				if (onSelectionChange != null) onSelectionChange(mSelectedItem);

				if (eventReceiver != null && !string.IsNullOrEmpty(functionName) && Application.isPlaying)
				{
					eventReceiver.SendMessage(functionName, mSelectedItem, SendMessageOptions.DontRequireReceiver);
				}
				current = null;

				if (textLabel == null) mSelectedItem = null;
			}
		}
	}

	bool handleEvents
	{
		get
		{
			return mHandleEvents;
		}
		set
		{
			mHandleEvents = value;
		}
	}

	void Start ()
	{
		// Automatically choose the first item
		if (string.IsNullOrEmpty(mSelectedItem))
		{
			if (items.Count > 0) selection = items[0];
		}
		else
		{
			string s = mSelectedItem;
			mSelectedItem = null;
			selection = s;
		}
	}

	void OnLocalize (Localization loc)
	{
		if (isLocalized && textLabel != null)
		{
			textLabel.text = Localization.Get(mSelectedItem);
		}
	}

	void Highlight (UILabel lbl, bool instant)
	{
		if (mHighlight != null)
		{
			mHighlightedLabel = lbl;
			mHighlight.transform.localPosition = lbl.transform.localPosition;
		}
	}

	void OnItemHover (GameObject go, bool isOver)
	{
		if (isOver)
		{
			UILabel lbl = go.GetComponent<UILabel>();
			Highlight(lbl, false);
		}
	}

	void Select (UILabel lbl, bool instant)
	{
		Highlight(lbl, instant);

		UIEventListener listener = lbl.gameObject.GetComponent<UIEventListener>();
		selection = listener.parameter as string;
	}

	void OnItemPress (GameObject go, bool isPressed)
	{
		if (isPressed) Select(go.GetComponent<UILabel>(), true);
	}

	void OnKey (KeyCode key)
	{
		if (enabled && NGUITools.GetActive(gameObject) && handleEvents)
		{
			int index = mLabelList.IndexOf(mHighlightedLabel);

			if (key == KeyCode.UpArrow)
			{
				if (index > 0) Select(mLabelList[--index], false);
			}
			else if (key == KeyCode.DownArrow)
			{
				if (index + 1 < mLabelList.Count) Select(mLabelList[++index], false);
			}
			else if (key == KeyCode.Escape)
			{
				OnSelect(false);
			}
		}
	}

	void OnSelect (bool isSelected)
	{
		if (!isSelected && mChild != null)
		{
			mLabelList.Clear();
			handleEvents = false;
			Destroy(mChild);
			mChild = null;
		}
	}

	void AnimateColor (UIWidget widget) { }

	void AnimatePosition (UIWidget widget, bool placeAbove, float bottom) { }

	void AnimateScale (UIWidget widget, bool placeAbove, float bottom) { }

	void Animate (UIWidget widget, bool placeAbove, float bottom) { }

	void OnClick ()
	{
		if (mChild == null)
		{
			Open();
		}
		else
		{
			OnSelect(false);
		}
	}

	/// <summary>
	/// Open or close the drop-down list.
	/// </summary>

	public void Open ()
	{
		if (enabled && NGUITools.GetActive(gameObject) && mChild == null && atlas != null && font != null && items.Count > 0)
		{
			handleEvents = true;

			// Create the drop-down list under the popup, with its background and highlight
			mChild = new GameObject("Drop-down List");
			mChild.layer = gameObject.layer;
			mChild.transform.parent = transform;
			mChild.transform.localPosition = Vector3.zero;
			mChild.transform.localRotation = Quaternion.identity;
			mChild.transform.localScale = Vector3.one;

			mBackground = AddSprite(mChild, backgroundSprite);
			mHighlight = AddSprite(mChild, highlightSprite);

			// One label a line, each sending its press and hover to the list, opening downwards or upwards
			float line = lineHeight * textScale;
			bool placeAbove = (position == Position.Above);
			for (int i = 0; i < items.Count; ++i)
			{
				string s = items[i];

				GameObject item = new GameObject(s);
				item.layer = gameObject.layer;
				item.transform.parent = mChild.transform;
				item.transform.localScale = Vector3.one;
				item.transform.localPosition = new Vector3(mBgBorder, (placeAbove ? (i + 1) : -(i + 1)) * line, 0f);

				UILabel lbl = item.AddComponent<UILabel>();
				lbl.text = (isLocalized) ? Localization.Get(s) : s;
				BoxCollider box = item.AddComponent<BoxCollider>();
				box.size = new Vector3(lbl.width, line, 1f);

				UIEventListener listener = UIEventListener.Get(item);
				listener.onHover = OnItemHover;
				listener.onPress = OnItemPress;
				listener.parameter = s;

				if (mSelectedItem == s) Highlight(lbl, true);

				mLabelList.Add(lbl);
			}

			mBackground.SetDimensions(mBackground.width, Mathf.RoundToInt((items.Count + 1) * line));

			if (isAnimated)
			{
				float bottom = -(items.Count + 1) * line;
				AnimateColor(mBackground);
				foreach (UILabel lbl in mLabelList) Animate(lbl, placeAbove, bottom);
			}
		}
		else
		{
			OnSelect(false);
		}
	}

	// A sprite of the name on its own object under the parent.
	UISprite AddSprite (GameObject parent, string sprite_name)
	{
		GameObject go = new GameObject(sprite_name);
		go.layer = parent.layer;
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		UISprite sprite = go.AddComponent<UISprite>();
		sprite.spriteName = sprite_name;
		return sprite;
	}

	/// <summary>
	/// Close the drop-down list.
	/// </summary>

	public void Close ()
	{
		OnSelect(false);
	}
}
