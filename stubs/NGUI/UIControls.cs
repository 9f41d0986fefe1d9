// Stand-in for NGUI's controls: UIButton, UIButtonMessage (a click sends its function's message to its target),
// UICheckbox (a click toggles it), UISlider (a press sets it) and UIInput (Return submits it while it is selected). Each
// keeps its value and tells its listeners when the value changes.
using UnityEngine;

public class UIButton : MonoBehaviour
{
} // UIButton

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	private void OnClick()
	{
		if (enabled && !string.IsNullOrEmpty(functionName))
		{
			(target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}
} // UIButtonMessage

public class UICheckbox : MonoBehaviour
{
	public delegate void OnStateChange(bool state);

	public bool startsChecked = true;
	public OnStateChange onStateChange;
	public OnStateChange onChange;
	private bool m_checked;

	public bool isChecked
	{
		get { return m_checked; }
		set
		{
			if (m_checked == value) { return; }
			m_checked = value;
			if (onStateChange != null) { onStateChange(m_checked); }
			if (onChange != null) { onChange(m_checked); }
		}
	}

	private void Awake()
	{
		m_checked = startsChecked;
	}

	private void OnClick()
	{
		if (enabled) { isChecked = !isChecked; }
	}
} // UICheckbox

public class UISlider : MonoBehaviour
{
	public delegate void OnValueChange(float value);

	public OnValueChange onValueChange;
	[SerializeField] private float rawValue = 1f;

	public float value
	{
		get { return rawValue; }
		set
		{
			float clamped = Mathf.Clamp01(value);
			if (rawValue == clamped) { return; }
			rawValue = clamped;
			if (onValueChange != null) { onValueChange(rawValue); }
		}
	}

	// A press on the slider moves it to the pressed point, from its collider's left end (0) to its right end (1).
	private void OnPress(bool pressed)
	{
		Collider c = GetComponent<Collider>();
		if (!pressed || UICamera.currentTouch == null || c == null || UICamera.lastHit.collider != c) { return; }
		Bounds bounds = c.bounds;
		value = (UICamera.lastHit.point.x - bounds.min.x) / bounds.size.x;
	}
} // UISlider

public class UIInput : MonoBehaviour
{
	public UILabel label;
	[SerializeField] private string mValue = "";
	private bool m_selected;
	private int m_caret_pos_at_last_frame;

	// The text; its label shows it.
	public string value
	{
		get { return mValue; }
		set
		{
			mValue = value ?? "";
			if (caretPos > mValue.Length) { caretPos = mValue.Length; }
			if (label != null) { label.text = mValue; }
		}
	}

	public bool isSelected { get { return m_selected; } }
	public int caretPos { get; set; }
	public int caretPosAtLastFrame { get { return m_caret_pos_at_last_frame; } }

	private void Start()
	{
		if (label != null) { label.text = mValue; }
	}

	// UICamera selects the input that is clicked and deselects it when something else is pressed.
	private void OnSelect(bool selected)
	{
		m_selected = selected;
		if (selected) { caretPos = mValue.Length; }
	}

	private void Update()
	{
		if (m_selected && Input.GetKeyDown(KeyCode.Return))
		{
			SendMessage("OnSubmit", mValue, SendMessageOptions.DontRequireReceiver);
		}
	}

	private void LateUpdate()
	{
		m_caret_pos_at_last_frame = caretPos;
	}
} // UIInput
