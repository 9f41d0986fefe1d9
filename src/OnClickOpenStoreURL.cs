/*
 * Opens the external link for an internal ad type when clicked; the type comes in through the
 * dialog's parameter list before any click.
 */
using UnityEngine;
using System.Collections.Generic;

public class OnClickOpenStoreURL : MonoBehaviour, IDialogCallbacks
{
	private AdSystem.InternalAdType m_internal_ad_type;

	void IDialogCallbacks.on_create() {}
	void IDialogCallbacks.on_destroy() {}
	/// <summary>
	/// Only the puzzle board ad type parameter is read; if it is absent the field keeps its
	/// default, the enum's zero value, and a click opens the link for that value.
	/// </summary>
	void IDialogCallbacks.on_parameters(Dictionary<DialogParamType, object> param_list)
	{
		if (param_list.ContainsKey(DialogParamType.PuzzleBoardInternalAdType))
		{
			m_internal_ad_type = (AdSystem.InternalAdType)param_list[DialogParamType.PuzzleBoardInternalAdType];
		}
	}
	void IDialogCallbacks.on_enable() {}
	void IDialogCallbacks.on_disable() {}
	void IDialogCallbacks.on_showing() {}
	void IDialogCallbacks.on_shown() {}
	void IDialogCallbacks.on_covering() {}
	void IDialogCallbacks.on_covered() {}
	void IDialogCallbacks.on_uncovering() {}
	void IDialogCallbacks.on_uncovered() {}
	void IDialogCallbacks.on_hiding() {}
	void IDialogCallbacks.on_hidden() {}

	public void OnClick()
	{
		AdSystem.open_external_application_link(m_internal_ad_type);
	}
}
