/*
 * Feeds the bound string into the label's UILocalize key. Awake disables the component when no
 * UILocalize exists.
 */
using EZData;

[System.Serializable]
public class NguiLocalizationKeyBinding : NguiTextBinding {
	UILocalize _localize;

	override public void Awake()
	{
		base.Awake();
		_localize = (_UiLabelReceiver != null) ? _UiLabelReceiver.gameObject.GetComponent<UILocalize>() : null;
		if (_localize == null)
			enabled = false;
	}

	override protected void ApplyNewValue(string newValue)
	{
		_localize.key = newValue;
	}
}
