/*
 * A click disables the listed renderers and sprites once. With a non-empty save key the state is
 * stored, and each later enable repeats it.
 */
using UnityEngine;

public class OnClickDisableRenderer : MonoBehaviour {
	private const int DISABLED_SAVE_VALUE = 1;
	
	[SerializeField] private Renderer[] m_renderers_to_disable;
	[SerializeField] private UISprite[] m_sprites_to_disable;
	[SerializeField] private string m_save_key;
	private bool m_is_disabled;
	
	void OnEnable() {
		// The value is read even for an empty key, but only a non-empty key holding 1 replays the
		// click.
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
		m_renderers_to_disable.set_enable (false);
		m_sprites_to_disable.set_enable (false);
	}
}
