/*
 * Sets the main texture of the renderer on this object from a dialog parameter each time the
 * dialog receives parameters.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

/// <summary>
/// RequireComponent makes the editor add a Renderer, so Awake has one to cache.
/// </summary>
[RequireComponent (typeof(Renderer))]
public class DialogParamTextureBinding : MonoBehaviour, IDialogCallbacks {
	[SerializeField] DialogParamType m_parameter;
	private Renderer m_cached_renderer;
	private Material m_material;

	void IDialogCallbacks.on_parameters(Dictionary<DialogParamType, object> param_list) {
		if (param_list.ContainsKey(m_parameter)) {
			// Renderer.material gives this renderer its own material instance, so other objects
			// sharing the material keep their texture. A value that is not a Texture sets the
			// texture to null.
			m_cached_renderer.material.mainTexture = param_list[m_parameter] as Texture;
		}
	}

	void IDialogCallbacks.on_disable() {}
	void IDialogCallbacks.on_create() {}
	void IDialogCallbacks.on_enable() {}
	void IDialogCallbacks.on_destroy() {}
	void IDialogCallbacks.on_showing() {}
	void IDialogCallbacks.on_shown() {}
	void IDialogCallbacks.on_covering() {}
	void IDialogCallbacks.on_covered() {}
	void IDialogCallbacks.on_uncovering() {}
	void IDialogCallbacks.on_uncovered() {}
	void IDialogCallbacks.on_hiding() {}
	void IDialogCallbacks.on_hidden() {}
	
	[Conditional("UNITY_EDITOR")]
	private void validity_checks() {
		var cached_renderer = GetComponent<Renderer>();
		if (cached_renderer == null) {
			DebugDispatch.log_error_format("No renderer found on DialogParamTextureBinding class on game object '{0}'", gameObject.name);
		}
	}

	void Awake() {
		m_cached_renderer = GetComponent<Renderer>();
	}
}
