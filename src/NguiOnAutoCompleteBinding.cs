/*
 * Calls a bound autocomplete command with the text being typed into a selected UIInput, at most
 * once per interval seconds, and only when the edit extends or shortens the previous text. The
 * command receives the current text and a callback. The input is cleared before the call, and the
 * callback restores the text with the caret at its end.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("NGUI/NData/OnAutoComplete Binding")]
public class NguiOnAutoCompleteBinding : NguiCommandBinding
{
	public float		interval = 0.2f;
	public bool 		suggestForEmptyInput = false;

	UIInput 		_uiInput;
	// Used to limit the number of calls to the autocomplete, so this is fired only "interval" times per second.
	float			_time = -1;
	string			_prevFrameInputText = "";

	override public void Awake() 
	{
		base.Awake();

		_uiInput = GetComponent<UIInput>();
	}

	void Update()
	{
		// Time accumulates even while the input is unselected. Because _time starts at -1, with
		// interval 0.2 the first call can happen 1.2 seconds after updating begins.
		_time += Time.deltaTime;
		if (_time < interval || _uiInput == null || _uiInput.isSelected == false)
			return;
		var curInputText = _uiInput.value;
		var curCaretPos = _uiInput.caretPos;
		var prevCaretPos = _uiInput.caretPosAtLastFrame;
		var prevInputText = _prevFrameInputText;

		// Advance edit box any type of input.
		if (Input.anyKeyDown && (suggestForEmptyInput || curCaretPos > 0))
		{
			// Check if text has changed, caret has moved, text has gained more letters or some letters are removed.
			if ((prevInputText != curInputText || prevCaretPos != curCaretPos)
				&& (prevInputText.StartsWith(curInputText) || curInputText.StartsWith(prevInputText)))
			{
				// Check if current input text matches 
				if (curInputText.Length <= curCaretPos && _command is System.Action<string, System.Action>)
				{
					_time = 0;
					_uiInput.value = "";
					(_command as System.Action<string, System.Action>)(curInputText, delegate {
						_uiInput.value = curInputText;
						_uiInput.caretPos = curInputText.Length;
					});
				}
			}
		}
	}
}
