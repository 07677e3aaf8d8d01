// Stand-in for the Google Play billing plugin (not the plugin's code): no store is reached, so
// every purchase fails unless a test's own call to PayNextPurchase makes the next one pay.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId;

	public override string ToString()
	{
		return "GooglePurchase " + productId;
	}
}

public class GoogleSkuInfo
{
	public string productId;
	public string title = string.Empty;
	public string price = string.Empty;

	public override string ToString()
	{
		return "GoogleSkuInfo " + productId;
	}
}

public class GoogleIABManager
{
	public static Action billingSupportedEvent;
	public static Action<string> billingNotSupportedEvent;
	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static Action<string> queryInventoryFailedEvent;
	public static Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static Action<GooglePurchase> purchaseSucceededEvent;
	public static Action<string> purchaseFailedEvent;
	public static Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static Action<string> consumePurchaseFailedEvent;
}

public class GoogleIAB
{
	private static List<string> bought = new List<string>();
	private static bool payNext;

	/// <summary>
	/// For tests only: the next purchaseProduct pays.
	/// </summary>
	public static void PayNextPurchase()
	{
		payNext = true;
	}

	/// <summary>
	/// The key is ignored and billingSupportedEvent fires at once, while the real plugin reports
	/// support only after reaching the store.
	/// </summary>
	public static void init(string publicKey)
	{
		Debug.Log("GoogleIAB init");
		if (GoogleIABManager.billingSupportedEvent != null)
			GoogleIABManager.billingSupportedEvent();
	}

	/// <summary>
	/// Every SKU comes back at once with an empty title and price and no owned purchases; the real
	/// plugin returns the store's listing later through the event.
	/// </summary>
	public static void queryInventory(string[] skus)
	{
		List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
		foreach (string sku in skus)
		{
			GoogleSkuInfo info = new GoogleSkuInfo();
			info.productId = sku;
			infos.Add(info);
		}
		if (GoogleIABManager.queryInventorySucceededEvent != null)
			GoogleIABManager.queryInventorySucceededEvent(new List<GooglePurchase>(), infos);
	}

	public static void purchaseProduct(string sku)
	{
		if (!payNext)
		{
			if (GoogleIABManager.purchaseFailedEvent != null)
				GoogleIABManager.purchaseFailedEvent("User canceled");
			return;
		}
		payNext = false;
		bought.Add(sku);
		GooglePurchase purchase = new GooglePurchase();
		purchase.productId = sku;
		if (GoogleIABManager.purchaseSucceededEvent != null)
			GoogleIABManager.purchaseSucceededEvent(purchase);
	}

	public static void consumeProduct(string sku)
	{
		if (!bought.Remove(sku))
		{
			if (GoogleIABManager.consumePurchaseFailedEvent != null)
				GoogleIABManager.consumePurchaseFailedEvent("Item not owned: " + sku);
			return;
		}
		GooglePurchase purchase = new GooglePurchase();
		purchase.productId = sku;
		if (GoogleIABManager.consumePurchaseSucceededEvent != null)
			GoogleIABManager.consumePurchaseSucceededEvent(purchase);
	}
}

namespace Prime31
{
	public class Utils
	{
		/// <summary>
		/// Prints the object, a list item by item.
		/// </summary>
		public static void logObject(object obj)
		{
			IEnumerable list = obj as IEnumerable;
			if (list == null || obj is string)
			{
				Debug.Log(obj);
				return;
			}
			foreach (object item in list)
				Debug.Log(item);
		}
	}
}
