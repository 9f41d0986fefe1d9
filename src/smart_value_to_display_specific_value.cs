/*
 * Shows one named int value on the UILabel of this object: init looks the value up in the nearest
 * INamedValueRegistry above, writes it into the label and keeps the label following its changes.
 * player_controlled marks the displays that show the player's own values, which
 * DisplayValueManager sets up.
 */
using UnityEngine;

public class smart_value_to_display_specific_value : MonoBehaviour
{
	public bool player_controlled = false;

	[SerializeField] private string m_named_value = null;

	private SmartValue<int> m_value = null;

	//==========================================================================
	public void init()
	{
		INamedValueRegistry[] registries = GetComponentsInParent<INamedValueRegistry>(true);
		NamedValue found = (registries.Length > 0) ? registries[0].get_named_value(m_named_value) : null;

		if (m_value != null)
		{
			m_value.on_changed_event -= on_value_changed_listener;
		}

		m_value = found as SmartValue<int>;

		if (m_value != null)
		{
			m_value.on_changed_event += on_value_changed_listener;
			on_value_changed_listener(m_value);
		}

		return;
	} // init()

	//==========================================================================
	private void on_value_changed_listener(SmartValue<int> changed_value)
	{
		UILabel label = GetComponent<UILabel>();
		if (label != null)
		{
			label.text = changed_value.Value.ToString();
		}

		return;
	} // on_value_changed_listener()
} // smart_value_to_display_specific_value
