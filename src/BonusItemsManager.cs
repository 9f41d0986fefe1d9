/*
 * Holds the set of premium items that can currently be bought; `set_items` replaces the array, and
 * `clear_items` drops it so those items stop being available for purchase.
 */
using UnityEngine;

/*
 * This class serves as the holder for all bonus items
 */

public class BonusItemsManager : MonoBehaviour
{
	/* holder of all items that will be purchasable. * 
		* should be populated in the Awake function (or some other time before purchases can be made)											
		 * should be cleared when we're done with purchasing (otherwise they'll receive purchase events when they should not)										
		 */
	private PremiumItem[] m_available_items; 
	
	public void set_items(PremiumItem[] items)
	{
		m_available_items = items;
	}
	
	public void clear_items()
	{
		m_available_items = null;
	}
}
