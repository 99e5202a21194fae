// Stand-ins for the outside SDKs that src calls, written from their callers:
// - GameAnalytics (GA.API.Design.NewEvent): each event is logged;
// - Prime31 Google billing (GoogleIAB, GoogleIABManager, GooglePurchase, GoogleSkuInfo): answers
//   unpaid. A purchase raises purchaseFailedEvent, an inventory query has no purchases, a consume
//   fails; only a test's own Test* call on GoogleIABManager raises a success;
// - AdMob (AdMobPlugin, AdMobPluginManager) and Heyzap (HZVideoAd, HeyzapManager): no ads to show;
// - FrostEffect: an image effect with nothing to draw.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GA
{
	public static class API
	{
		public static class Design
		{
			public static void NewEvent(string eventName) { Debug.Log("event " + eventName); }
			public static void NewEvent(string eventName, float value) { Debug.Log("event " + eventName + " " + value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
		}
	}
}

public class GooglePurchase
{
	public enum GooglePurchaseState { Purchased }
	public string productId;
	public GooglePurchaseState purchaseState;
	public long purchaseTime;
}

public class GoogleSkuInfo
{
	public string productId, price, title, description;
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void BillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
	internal static void InventoryQueried() { TestRaiseQueryInventorySucceeded(new List<GooglePurchase>(), new List<GoogleSkuInfo>()); }
	internal static void PurchaseFailed(string error) { if (purchaseFailedEvent != null) purchaseFailedEvent(error); }
	internal static void ConsumeFailed(string error) { if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(error); }

	// for tests only: what the store would answer for a paid product
	public static void TestRaiseQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{	if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus);	}
	public static void TestRaiseConsumePurchaseSucceeded(GooglePurchase purchase)
	{	if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(purchase);	}
}

public static class GoogleIAB
{
	public static void enableLogging(bool shouldEnable) { }
	public static void init(string publicKey) { GoogleIABManager.BillingSupported(); }
	public static void unbindService() { }
	public static void setAutoVerifySignatures(bool shouldVerify) { }
	public static void queryInventory(string[] skus) { GoogleIABManager.InventoryQueried(); }
	public static void purchaseProduct(string sku, string developerPayload)
	{
		Debug.Log("billing: purchase " + sku + " unpaid");
		GoogleIABManager.PurchaseFailed("unpaid: " + sku);
	}
	public static void consumeProduct(string sku) { GoogleIABManager.ConsumeFailed("not owned: " + sku); }
}

public static class AdMobPlugin
{
	public static void HideBannerView() { }
	public static void RequestBannerAd(bool isTesting) { }
}

public static class AdMobPluginManager
{
	public static bool sIsTesting;
	public static void UnregisterAdMobEvents() { }
}

public static class HZVideoAd
{
	public static bool isAvailable(string tag) { return false; }
	public static void show(string tag) { }
	public static void fetch(string tag) { }
}

public static class HeyzapManager
{
	public static bool bStartVideoPlayed;
}

public class FrostEffect : MonoBehaviour { }
