// Stand-ins for Prime31's plug-ins: the common code (P31, P31RestKit), which gives the app's build number, and the
// store (StoreKit), which lists the app's products and answers every purchase unpaid.
namespace P31
{
	public static class ApplicationInfo
	{
		public static int BuildNumber { get { return 1; } }
	} // ApplicationInfo
}

namespace P31RestKit
{
	// Nothing of the rest kit is called; this keeps the namespace that the scripts import.
	internal static class Namespace
	{
	} // Namespace
}

// Stand-in for Prime31's StoreKit plug-in (the store's billing). The store lists the app's products with their
// prices; it answers unpaid: every purchase ends as failed, and nothing is granted. StoreKitManager reports the
// store's answers as the plug-in's manager does.
public class StoreKitProduct
{
	public string productIdentifier;
	public string title;
	public string description;
	public string price;
	public string currencySymbol = "$";
	public string currencyCode = "USD";
	public string formattedPrice;
} // StoreKitProduct

public class StoreKitTransaction
{
	public string productIdentifier;
	public string transactionIdentifier;
	public int quantity;
} // StoreKitTransaction

public static class StoreKitBinding
{
	// The products set up for the app in the store, with their prices.
	private static readonly string[][] s_products =
	{
		new[] { "coins_tier_1", "0.99" }, new[] { "coins_tier_2", "4.99" }, new[] { "coins_tier_3", "9.99" }, new[] { "coins_tier_4", "19.99" },
		new[] { "dozer_dollars_tier_1", "0.99" }, new[] { "dozer_dollars_tier_2", "4.99" }, new[] { "dozer_dollars_tier_3", "9.99" },
		new[] { "remove_ads", "2.99" }, new[] { "starter_pack", "1.99" },
	};

	// Answers with the products among the asked ones that the store has.
	public static void requestProductData(string[] productIdentifiers)
	{
		System.Console.WriteLine("store: product data requested for " + string.Join(", ", productIdentifiers));
		System.Collections.Generic.List<StoreKitProduct> products = new System.Collections.Generic.List<StoreKitProduct>();
		foreach (string[] product in s_products)
		{
			if (System.Array.IndexOf(productIdentifiers, product[0]) >= 0)
			{
				products.Add(new StoreKitProduct { productIdentifier = product[0], title = product[0], description = product[0], price = product[1], formattedPrice = "$" + product[1] });
			}
		}
		StoreKitManager.productListReceivedEvent?.Invoke(products);
	}

	public static void purchaseProduct(string productIdentifier, int quantity)
	{
		System.Console.WriteLine("store: purchase of " + productIdentifier + " asked; unpaid, failed");
		StoreKitManager.purchaseFailedEvent?.Invoke("Payment not made for " + productIdentifier);
	}
} // StoreKitBinding

public static class StoreKitManager
{
	public static System.Action<System.Collections.Generic.List<StoreKitProduct>> productListReceivedEvent;
	public static System.Action<StoreKitTransaction> purchaseSuccessfulEvent;
	public static System.Action<string> purchaseFailedEvent;
	public static System.Action<string> purchaseCancelledEvent;
} // StoreKitManager
