// Stand-in for the game's copy of Prime31's GoogleIABEventListener (not in the scripts; not rebuilt):
// it listens to GoogleIABManager's events and passes each on to the game object
// "ApplicationController" by SendMessage, to the handlers the game has there
// (BillingSupportedEvent, GoogleQueryInventoryFailedProc, GooglePurchaseSuccessProc). skuInfo,
// the sku list of a successful inventory, stays empty: no inventory query succeeds here.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class GoogleIABEventListener
	{
		/// <summary>The products of the last inventory Google Play returned: none, as no inventory query succeeds here.</summary>
		public static List<GoogleSkuInfo> skuInfo = new List<GoogleSkuInfo>();

		static bool listening;

		/// <summary>Called once by GoogleIABManager before any of its events can be raised.</summary>
		internal static void Listen()
		{
			if (listening) return;
			listening = true;
			GoogleIABManager.billingSupportedEvent += () => Tell("BillingSupportedEvent");
			GoogleIABManager.queryInventoryFailedEvent += error => { Debug.Log("queryInventoryFailedEvent: " + error); Tell("GoogleQueryInventoryFailedProc"); };
			GoogleIABManager.purchaseSucceededEvent += purchase => { Debug.Log("purchaseSucceededEvent: " + purchase); Tell("GooglePurchaseSuccessProc"); };
			GoogleIABManager.purchaseFailedEvent += (error, response) => Debug.Log("purchaseFailedEvent: " + error + " (response " + response + ")");
		}

		static void Tell(string handler)
		{
			GameObject app = GameObject.Find("ApplicationController");
			if (app == null) { Debug.LogWarning("GoogleIABEventListener: no ApplicationController for " + handler); return; }
			app.SendMessage(handler, SendMessageOptions.DontRequireReceiver);
		}
	}
}
