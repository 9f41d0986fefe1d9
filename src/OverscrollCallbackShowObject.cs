/*
 * A GenericCallback whose call activates one inspector-assigned object; nothing here deactivates
 * it again.
 */
using UnityEngine;

public class OverscrollCallbackShowObject : GenericCallback
{
	[SerializeField] private GameObject m_object = null;

	private void Awake()
	{
		validity_checks();
	}

	[System.Diagnostics.Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
	}

	public override void call()
	{
		m_object.SetActive(true);
	}
}
