/*
 * Lists the eleven store products, indexed 0 to 10 in array order. The static constructor
 * subscribes once to AVInAppStore.OnPurchased and routes each purchased id to the matching entry's
 * Bought, which raises that entry's OnBought. It runs on first use of the class, so purchases
 * reported before then reach no entry.
 */
using System;

/// <summary>
/// The in-app products. Entry 9 is the resource pack, entry 10 the holiday bundle.
/// </summary>
public static class AVAppConstants
{
	public class InAppPurchase
	{
		public string Id;
		public string Display;
		// The store's price text; empty until the store gives one
		public string Price = string.Empty;
		/// <summary>
		/// Handlers for a purchase of this product; Bought calls them.
		/// </summary>
		public event Action OnBought;

		public InAppPurchase(string id, string display)
		{
			Id = id;
			Display = display;
		}

		public void Bought()
		{
			// With no handler attached, a purchase of this product does nothing.
			if (OnBought != null)
			{
				OnBought();
			}
		}
	}

	public static InAppPurchase[] InAppPurchases =
	{
		new InAppPurchase("gems_small", "10 Gems"),
		new InAppPurchase("gems_medium", "55 Gems"),
		new InAppPurchase("gems_large", "120 Gems"),
		new InAppPurchase("coins_small", "10,000 Coins"),
		new InAppPurchase("coins_medium", "55,000 Coins"),
		new InAppPurchase("coins_large", "120,000 Coins"),
		new InAppPurchase("starter_pack", "Starter Pack"),
		new InAppPurchase("remove_ads", "Remove Ads"),
		new InAppPurchase("coin_doubler", "Coin Doubler"),
		new InAppPurchase("resource_pack", "Resource Pack"),
		new InAppPurchase("holiday_bundle", "Holiday Bundle"),
	};

	static AVAppConstants()
	{
		AVInAppStore.OnPurchased += delegate(string id)
		{
			foreach (InAppPurchase purchase in InAppPurchases)
			{
				// The loop does not stop at a match; the ids here are distinct, so at most one
				// entry fires.
				if (purchase.Id == id)
				{
					purchase.Bought();
				}
			}
		};
	}
}
