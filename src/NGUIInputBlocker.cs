/*
 * A single full-screen NGUI collider that blocks input. It turns itself on before every screen
 * change, and set_ngui_blocker_status shows or hides it while starting or stopping the shake
 * system to match. The shake system comes from set_handlers, which must run before the status is
 * set.
 */
using UnityEngine;
using System.Diagnostics;

[RequireComponent(typeof(Collider))]
[RequireComponent(typeof(UIPanel))]
public class NGUIInputBlocker : MonoBehaviour
{
	private const int NGUI_LAYER = 9;

	private Collider m_collider;
	private static ShakeSystem s_shake_system;

	/// <summary>
	/// The first blocker to wake becomes the instance that set_ngui_blocker_status controls.
	/// </summary>
	private static NGUIInputBlocker s_instance = null;

	public static void set_handlers(ShakeSystem shake_system)
	{
		NGUIInputBlocker.s_shake_system = shake_system;

		return;
	} // set_handlers()

	private void Awake()
	{
		if (NGUIInputBlocker.s_instance == null)
		{
			NGUIInputBlocker.s_instance = this;
		} // if
		else
		{
			// Any later blocker logs an error and destroys its own GameObject before subscribing
			// to anything.
			UnityEngine.Debug.LogError("Static instacne already set, old: " + NGUIInputBlocker.s_instance.name + ", new: " + this.name);
			Destroy(this.gameObject);
			return;
		} // else

		this.m_collider = this.GetComponent<Collider>();
		// Sorting order 999 draws this panel above lower-ordered panels.
		this.GetComponent<UIPanel>().sortingOrder = 999;

		if (this.gameObject.layer != NGUIInputBlocker.NGUI_LAYER)
		{
			UnityEngine.Debug.LogError("NGUIInputBlocker object " + this.name + " is not on the same layer as NGUI items ( " + NGUIInputBlocker.NGUI_LAYER + "). This object is example of NGUI gameobject");
		} // if

		// Every screen change reactivates the blocker, whatever its previous state.
		Menus.on_before_screen_change_event += this.on_before_screen_change_listener;
	} // Awake()

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) == true)
		{
			// Float % keeps the dividend's sign, so each Escape press alternates x between 0 and
			// -1: 0 becomes -1, and -1 becomes -2 % 2, which is 0.
			this.m_collider.transform.SetLocalPositionX((m_collider.transform.localPosition.x - 1f) % 2f);
		} // if

		return ;
	} // Update()

	private void on_before_screen_change_listener(ScreenType screen_before_change, ScreenType screen_after_change, bool is_forced_transition)
	{
		this.gameObject.SetActive(true);
		return;
	} // on_before_screen_change_listener()

	public static void set_ngui_blocker_status(bool is_enabled)
	{
		// Throws if no blocker has woken, since s_instance is still null.
		NGUIInputBlocker.s_instance.gameObject.SetActive(is_enabled);

		if (is_enabled == true)
		{
			NGUIInputBlocker.s_shake_system.shake_start();
		} // if
		else
		{
			NGUIInputBlocker.s_shake_system.shake_stop();
		} // else

		return;
	}
} // public class NGUIInputBlocker : MonoBehaviour
