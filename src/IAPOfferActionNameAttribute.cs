/*
 * The name an offer action class goes by in the store data: [IAPOfferActionName("Coins")].
 */
using System;

[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public class IAPOfferActionNameAttribute : Attribute
{
	public readonly string name;

	//==============================================================================================

	public IAPOfferActionNameAttribute(string name)
	{
		this.name = name;

		return;
	} // IAPOfferActionNameAttribute()
} // IAPOfferActionNameAttribute
