/*
 * Binds a string to the UILabel on this object. UpdateBinding takes the bound property as a
 * Property<string>, follows its OnChange and passes each value to ApplyNewValue, which writes the
 * label text through _textFormat when one is set. Subclasses redirect the text elsewhere.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("NGUI/NData/Text Binding")]
public class NguiTextBinding : NguiBinding
{
	/// <summary>
	/// A string.Format pattern with {0} for the value, e.g. "x{0}"; null writes the value as is.
	/// </summary>
	[SerializeField] protected string _textFormat = null;

	protected UILabel _UiLabelReceiver = null;

	private EZData.Property<string> m_text_property = null;

	//==========================================================================
	public override void Awake()
	{
		base.Awake();
		_UiLabelReceiver = GetComponent<UILabel>();

		return;
	} // Awake()

	//==========================================================================
	public override void UpdateBinding()
	{
		base.UpdateBinding();

		EZData.Property<string> bound = (_valueProperty != null) ? _valueProperty.As<string>() : null;
		if (bound == m_text_property)
		{
			return;
		}

		if (m_text_property != null)
		{
			m_text_property.OnChange -= on_property_changed;
		}

		m_text_property = bound;

		if (m_text_property != null)
		{
			m_text_property.OnChange += on_property_changed;
			on_property_changed();
		}

		return;
	} // UpdateBinding()

	//==========================================================================
	virtual protected void ApplyNewValue(string newValue)
	{
		if (_UiLabelReceiver != null)
		{
			_UiLabelReceiver.text = (_textFormat != null) ? string.Format(_textFormat, newValue) : newValue;
		}

		return;
	} // ApplyNewValue()

	//==========================================================================
	private void on_property_changed()
	{
		ApplyNewValue(m_text_property.Get());

		return;
	} // on_property_changed()
} // NguiTextBinding
