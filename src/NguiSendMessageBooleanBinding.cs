/*
 * Sends the bound boolean, after the _negate and _if inversions, to m_function_name on
 * m_game_object via SendMessage. m_send_on_true and m_send_on_false choose which values are sent.
 * Nothing is sent when no target is set.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("NGUI/NData/Send Message Boolean Binding (GC)")]
public class NguiSendMessageBooleanBinding : NguiBooleanBinding {
	[SerializeField]
	GameObject m_game_object;
	
	[SerializeField]
	string m_function_name = null;
	
	[SerializeField]
	bool m_send_on_true = true;
	
	[SerializeField]
	bool m_send_on_false = true;
	
	override protected void ApplyNewValue(bool newValue) {
		if (_negate)
			newValue = !newValue;
		if (_if != ActivationBindingType.True)
			newValue = !newValue;

		if ((newValue && m_send_on_true) || (!newValue && m_send_on_false)) {
			if (m_game_object != null) {
				m_game_object.SendMessage(m_function_name, newValue);
			}
		}
	}
}
