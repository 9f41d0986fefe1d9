using UnityEngine;

/// <summary>
/// Class used to disable components, optionally saving the disabled state of the component
/// to the player if a save key is entered.
/// </summary>
public class OnClickDisableComponent : MonoBehaviour {
	private const int DISABLED_SAVE_VALUE = 1;

	[SerializeField] private Behaviour[] m_components_to_disable;
	[SerializeField] private string m_save_key;
	private bool m_is_disabled;

	void OnEnable() {
		int is_disabled = SaveLoad.get_int(m_save_key) ;
		if ((m_save_key != null && m_save_key != "") && is_disabled == DISABLED_SAVE_VALUE) {
			OnClick();
		}
	}

	public void OnClick() {
		if (m_is_disabled) {
			return;
		} else if (m_save_key != null && m_save_key != "") {
			SaveLoad.set_int(m_save_key, DISABLED_SAVE_VALUE);
		}

		m_is_disabled = true;
		foreach (var component_to_disable in m_components_to_disable) {
			component_to_disable.enabled = false;
		}
	}
}
