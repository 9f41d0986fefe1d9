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

	[SerializeField] private ItemCollector m_collector;

	public ItemCollector Collector
	{
		get { return m_collector; }
	}

	public void init(Machine machine, ItemHandler item_handler)
	{
	}

	// The available item of the identifier, or null.
	private PremiumItem find_item(string identifier)
	{
		if (m_available_items == null)
		{
			return null;
		}

		foreach (PremiumItem item in m_available_items)
		{
			if (item != null && item.Identifier == identifier)
			{
				return item;
			}
		}

		return null;
	}

	public bool is_premium_item_active(string identifier)
	{
		PremiumItem item = find_item(identifier);
		return item != null && item.IsActive;
	}

	// Buys the available item of the identifier, then tells the caller which one was bought.
	public void purchase_bonus_item(string identifier, System.Action<string> on_purchased)
	{
		PremiumItem item = find_item(identifier);
		if (item == null)
		{
			Debug.LogError("No available bonus item '" + identifier + "' to purchase.");
			return;
		}

		item.purchase();

		if (on_purchased != null)
		{
			on_purchased(identifier);
		}
	}
	
	public void set_items(PremiumItem[] items)
	{
		m_available_items = items;
	}
	
	public void clear_items()
	{
		m_available_items = null;
	}
}
