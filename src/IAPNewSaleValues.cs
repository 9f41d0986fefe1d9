/*
 * An IAPSale subclass labelled New Sale Values through IAPSaleName.
 */
using UnityEngine;



[IAPSaleName("New Sale Values")]
public class IAPNewSaleValues : IAPSale
{
  protected override void activate_internal()
  {
  }

  protected override void deactivate_internal()
  {
  }
}
