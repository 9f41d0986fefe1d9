/*
 * Base of the premium (bonus) items the player can buy: a purchase marks the item active and
 * applies its effects, which each kind of item supplies; it is active until they end.
 */
using UnityEngine;

public abstract class PremiumItem : MonoBehaviour
{
	[SerializeField] protected string m_identifier;

	protected bool m_is_active = false;

	public string Identifier
	{
		get { return m_identifier; }
	} // Identifier

	public bool IsActive
	{
		get { return m_is_active; }
	} // IsActive

	//==========================================================================
	protected virtual void Awake()
	{
		m_is_active = false;

		return;
	} // Awake()

	//==========================================================================
	// Marks the item bought and applies its effects.
	public void purchase()
	{
		m_is_active = true;
		apply_effects();

		return;
	} // purchase()

	//==========================================================================
	protected abstract void apply_effects();
} // PremiumItem
