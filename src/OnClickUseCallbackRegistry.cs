/*
 * Relays a click to a named callback in the ICallbackRegistry on m_callback_object, passing the
 * configured integer and this object.
 */
using UnityEngine;

public class OnClickUseCallbackRegistry : MonoBehaviour {
	[SerializeField] private string m_callback_name;
	[SerializeField] private int m_callback_parameter;
	[SerializeField] private GameObject m_callback_object;
	[SerializeField] private bool m_use_on_click_no_drag;

	private ICallbackRegistry m_callback_registry;

	private void OnClick() {
		// Only one of OnClick and OnClickNoDrag acts, chosen by m_use_on_click_no_drag.
		if (m_use_on_click_no_drag) {
			return;
		}
		on_click_handler();
	}

	private void OnClickNoDrag() {
		if (!m_use_on_click_no_drag) {
			return;
		}
		on_click_handler();
	}

	private void on_click_handler() {
		// The registry is found on the first click and cached. If none is found, nothing happens
		// and the lookup is repeated on the next click.
		if (m_callback_registry == null) {
			m_callback_registry = m_callback_object.GetComponent<ICallbackRegistry>();
			if (m_callback_registry == null) {
				return;
			}
		}

		m_callback_registry.call(m_callback_name, m_callback_parameter, gameObject);
	}
}
