/*
 * UIPanelOnOffScript: switches the NGUI panel of its object on or off.
 */
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIPanelOnOffScript : MonoBehaviour
{
	//==========================================================================
	public void on_off(bool is_on)
	{
		this.GetComponent<UIPanel>().enabled = is_on;

		return;
	} // on_off()
} // UIPanelOnOffScript
