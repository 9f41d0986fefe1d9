/*
 * The full-screen background and collider that block the NGUI input beneath them, shown while the
 * game must not be touched (quitting, for one).
 */
using UnityEngine;

public class NGUIBlockingCollider : MonoBehaviour
{
	private static NGUIBlockingCollider s_instance = null;

	[SerializeField] private tk2dBaseSprite m_background;
	[SerializeField] private tk2dBaseSprite m_collider;

	public static NGUIBlockingCollider Instance
	{
		get { return s_instance; }
	} // Instance

	public tk2dBaseSprite Background
	{
		get { return m_background; }
	} // Background

	public tk2dBaseSprite Collider
	{
		get { return m_collider; }
	} // Collider

	//==========================================================================
	private void Awake()
	{
		s_instance = this;

		return;
	} // Awake()

	//==========================================================================
	public static void set_handlers(ShakeSystem shake_system)
	{
		return;
	} // set_handlers()

	//==========================================================================
	// Starts with the input unblocked.
	public void init()
	{
		m_background.gameObject.SetActive(false);
		m_collider.gameObject.SetActive(false);

		return;
	} // init()
} // NGUIBlockingCollider
