/*
 * On an NGUI click, raises a static event with this object's event name and two subtypes from the
 * inspector, for a metrics listener to record. If no listener is subscribed, it logs an error and
 * sends nothing.
 */
using UnityEngine;
using System.Diagnostics;

public class OnClickRegisterMetrics : MonoBehaviour
{
	[SerializeField] private string m_event_name;

	[SerializeField] private string on_click_subtype_2;
	[SerializeField] private string on_click_subtype_3;

	private static System.Action<string, string, string> s_on_click_event = null;
	public static event System.Action<string, string, string> on_click_event
	{
		add
		{
			lock (typeof(OnClickRegisterMetrics))
			{
				OnClickRegisterMetrics.s_on_click_event += value;
			}
		}
		remove
		{
			lock (typeof(OnClickRegisterMetrics))
			{
				OnClickRegisterMetrics.s_on_click_event -= value;
			}
		}
	}

	private void Awake()
	{
		this.validity_checks();

		return;
	} // Awake()

	[Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
		return;
	} // validity_checks()

	private void OnClick()
	{
		if (OnClickRegisterMetrics.s_on_click_event == null)
		{
			UnityEngine.Debug.LogError("No one is listening to track on click event");
			return;
		} // if

		// The event name comes first, then subtypes 2 and 3, in the order the Action's three
		// string parameters expect.
		OnClickRegisterMetrics.s_on_click_event(this.m_event_name, this.on_click_subtype_2, this.on_click_subtype_3);

		return;
	} // OnClick()
} // OnClickRegisterMetrics
