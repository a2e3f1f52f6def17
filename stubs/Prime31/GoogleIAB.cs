// Stand-in for Prime31's Google Play In-App Billing plugin (GoogleIAB, GoogleIABManager and the types
// of its events; not rebuilt), with only the members the scripts call. It is a store that takes no
// money: init answers that billing is supported (the store is there), queryInventory (also the
// game's restore) fails, and purchaseProduct fails: nothing is ever paid. Every call is logged. Nothing in the
// game, the host's set-up or the input can make a purchase succeed: only a test's own call of
// GoogleIAB.CompletePurchaseForTest raises the purchase-succeeded event.
using System;
using UnityEngine;

namespace Prime31
{
	public static class GoogleIAB
	{
		/// <summary>The response code Google Play gives when the purchase is not paid (the buyer cancelled).</summary>
		const int UserCanceled = 1;

		public static void init(string publicKey)
		{
			Debug.Log("GoogleIAB.init (stand-in: a store that takes no money)");
			GoogleIABManager.RaiseBillingSupported();
		}

		public static void queryInventory(string[] skus)
		{
			Debug.Log("GoogleIAB.queryInventory " + string.Join(", ", skus ?? new string[0]) + " (stand-in: no prices, no past purchases)");
			GoogleIABManager.RaiseQueryInventoryFailed("no inventory (stand-in)");
		}

		public static void purchaseProduct(string sku)
		{
			Debug.Log("GoogleIAB.purchaseProduct " + sku + " (stand-in: not paid, not bought)");
			GoogleIABManager.RaisePurchaseFailed("not paid (stand-in): " + sku, UserCanceled);
		}

		/// <summary>For tests only: a purchase of the sku succeeds, as Google Play would report it.</summary>
		public static void CompletePurchaseForTest(string sku)
		{
			Debug.Log("GoogleIAB.CompletePurchaseForTest " + sku);
			GoogleIABManager.RaisePurchaseSucceeded(new GooglePurchase { productId = sku, orderId = "TEST." + sku });
		}
	}

	/// <summary>The plugin's events; GoogleIABEventListener passes them on to the game.</summary>
	public static class GoogleIABManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;

		static GoogleIABManager() => GoogleIABEventListener.Listen();

		internal static void RaiseBillingSupported() => billingSupportedEvent?.Invoke();
		internal static void RaiseQueryInventoryFailed(string error) => queryInventoryFailedEvent?.Invoke(error);
		internal static void RaisePurchaseFailed(string error, int response) => purchaseFailedEvent?.Invoke(error, response);
		internal static void RaisePurchaseSucceeded(GooglePurchase purchase) => purchaseSucceededEvent?.Invoke(purchase);
	}

	public class GooglePurchase
	{
		public string orderId;
		public string productId;
		public override string ToString() => "GooglePurchase " + productId + " (" + orderId + ")";
	}

	public class GoogleSkuInfo
	{
		public string productId;
		public string price;
		public override string ToString() => "GoogleSkuInfo " + productId + " " + price;
	}
}
