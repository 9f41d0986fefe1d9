/*
 * TopperManager.cs - the topper equipped on the machine and the regeneration of its payloads (the
 * coin drops the drop limiter gives back).
 */
using UnityEngine;

public class TopperManager : MonoBehaviour
{
	public static TopperManager instance = null;

	public static event System.Action on_payloads_regenerated_event = delegate { };

	[SerializeField] private ToiletTopper.Type m_equipped_topper = ToiletTopper.Type.NONE;

	//===========================================================
	private void Awake()
	{
		instance = this;

		return;
	} // Awake()

	//===========================================================
	public ToiletTopper.Type EquippedTopper
	{
		get { return m_equipped_topper; }
	}

	//===========================================================
	public void regenerate_payloads()
	{
		on_payloads_regenerated_event();

		return;
	} // regenerate_payloads()
} // TopperManager
