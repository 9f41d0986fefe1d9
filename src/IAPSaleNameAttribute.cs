/*
 * The name a sale class goes by in the store data: [IAPSaleName("New Sale Values")].
 */
using System;

[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public class IAPSaleNameAttribute : Attribute
{
	public readonly string name;

	//==============================================================================================

	public IAPSaleNameAttribute(string name)
	{
		this.name = name;

		return;
	} // IAPSaleNameAttribute()
} // IAPSaleNameAttribute
