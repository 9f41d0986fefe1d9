/*
 * A store sale. IIAPSale is what the shop screens read of it: the seconds it has left, by which
 * sales compare (so a SmartValue can hold one). IAPSale is the base of the sales themselves; nothing
 * starts one, so its TimeLeft is 0.
 */
using System;
using UnityEngine;

public interface IIAPSale : IComparable
{
	/// <summary>
	/// Seconds until the sale ends; 0 when it is not running.
	/// </summary>
	double TimeLeft { get; }
} // IIAPSale

public abstract class IAPSale : MonoBehaviour, IIAPSale
{
	private bool m_is_active = false;
	private DateTime m_end_time = DateTime.MinValue;

	public double TimeLeft
	{
		get
		{
			if (!this.m_is_active)
			{
				return 0;
			}
			return Math.Max(0, (this.m_end_time - DateTime.UtcNow).TotalSeconds);
		}
	} // TimeLeft

	//==============================================================================================

	/// <summary>
	/// Orders sales by the time they have left; any sale comes after null.
	/// </summary>
	public int CompareTo(object other)
	{
		IIAPSale other_sale = other as IIAPSale;
		if (other_sale == null)
		{
			return 1;
		}
		return this.TimeLeft.CompareTo(other_sale.TimeLeft);
	} // CompareTo()

	//==============================================================================================

	protected abstract void activate_internal();

	protected abstract void deactivate_internal();
} // IAPSale
