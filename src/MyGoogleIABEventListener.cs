/*
 * Subscribes to the Google billing plugin's events while enabled and reacts to them. When billing
 * is reported as supported, it queries inventory for the seven coin packs. On a successful
 * purchase, it credits coins through GameEngine and then consumes the product so it can be bought
 * again. A failed purchase is reported to GameEngine with the FAIL code. All other events are only
 * logged. OnDisable removes exactly the handlers that OnEnable adds, so re-enabling the component
 * does not attach them twice.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyGoogleIABEventListener : MonoBehaviour
{
	void OnEnable()
	{
		// Listen to all events for illustration purposes
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}

	void OnDisable()
	{
		// Each -= must match a += above; a handler left attached would keep firing on this object
		// after it is disabled or destroyed.
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}

	// Billing supported
	void billingSupportedEvent()
	{
		Debug.Log (GetType().ToString () + "billingSupportedEvent");

		// These IDs must match the ones checked in purchaseSucceededEvent. A pack missing here is
		// not queried, although a purchase of it would still be credited.
		string[] skus = new string[]
		{
			"dt_2000coins",
			"dt_5000coins",
			"dt_12000coins",
			"dt_21000coins",
			"dt_32000coins",
			"dt_45000coins",
			"dt_99999coins"
		};

		GoogleIAB.queryInventory(skus);
	}

	void billingNotSupportedEvent(string error)
	{
		Debug.Log (GetType().ToString () + "billingNotSupportedEvent: " + error);
	}
	
	
	/// <summary>
	/// Purchases returned by the inventory query are only logged here, so already-owned packs are
	/// neither credited nor consumed by this handler.
	/// </summary>
	void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		Debug.Log (GetType().ToString () + string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
		Prime31.Utils.logObject(purchases);
		Prime31.Utils.logObject(skus);

		// Logs the ID, title and price of each SKU the store returned, which may be fewer than
		// were requested.
		for(int i=0;i<skus.Count;++i)
		{
			Debug.Log (GetType().ToString () + " sku[" + i + "].productId=" + skus[i].productId);
			Debug.Log (GetType().ToString () + " sku[" + i + "].title=" + skus[i].title);
			Debug.Log (GetType().ToString () + " sku[" + i + "].price=" + skus[i].price);
		}
	}
	
	
	void queryInventoryFailedEvent(string error)
	{
		Debug.Log (GetType().ToString () + "queryInventoryFailedEvent: " + error);
	}


	void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
	{
		Debug.Log (GetType().ToString () + "purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
	}
	
	
	void purchaseSucceededEvent(GooglePurchase purchase)
	{
		Debug.Log (GetType().ToString () + "purchaseSucceededEvent: " + purchase);
		// Each product ID maps to a credit code such as 2000C that GameEngine.PurchaseCorns
		// receives. An ID that matches none of the seven checks credits nothing and is not
		// consumed. Coins are credited before consumption is requested, so crediting does not wait
		// for the consume result.
		if(string.Equals(purchase.productId,"dt_2000coins"))
		{
			GameEngine.GetInstance().PurchaseCorns("2000C", null);
			GoogleIAB.consumeProduct("dt_2000coins");
		}

		if(string.Equals(purchase.productId,"dt_5000coins"))
		{
			GameEngine.GetInstance().PurchaseCorns("5000C", null);
			GoogleIAB.consumeProduct("dt_5000coins");
		}

		if(string.Equals(purchase.productId,"dt_12000coins"))
		{
			GameEngine.GetInstance().PurchaseCorns("12000C", null);
			GoogleIAB.consumeProduct("dt_12000coins");
		}

		if(string.Equals(purchase.productId,"dt_21000coins"))
		{
			GameEngine.GetInstance().PurchaseCorns("21000C", null);
			GoogleIAB.consumeProduct("dt_21000coins");
		}

		if(string.Equals(purchase.productId,"dt_32000coins"))
		{
			GameEngine.GetInstance().PurchaseCorns("32000C", null);
			GoogleIAB.consumeProduct("dt_32000coins");
		}

		if(string.Equals(purchase.productId,"dt_45000coins"))
		{
			GameEngine.GetInstance().PurchaseCorns("45000C", null);
			GoogleIAB.consumeProduct("dt_45000coins");
		}

		if(string.Equals(purchase.productId,"dt_99999coins"))
		{
			GameEngine.GetInstance().PurchaseCorns("99999C", null);
			GoogleIAB.consumeProduct("dt_99999coins");
		}
	}

	// please review https://developer.android.com/google/play/billing/billing_reference.html for error codes
	void purchaseFailedEvent(string error)
	{
		Debug.Log (GetType().ToString () + "purchaseFailedEvent: " + error);
		// GameEngine receives FAIL with a null message; the plugin's error text reaches only the
		// log.
		GameEngine.GetInstance().PurchaseCorns("FAIL", null);
	}
	
	
	/// <summary>
	/// Consume results are only logged; a failed consume does not take back coins already credited.
	/// </summary>
	void consumePurchaseSucceededEvent(GooglePurchase purchase)
	{
		Debug.Log (GetType().ToString () + "consumePurchaseSucceededEvent: " + purchase);
		
	}

	void consumePurchaseFailedEvent(string error)
	{
		Debug.Log (GetType().ToString () + "consumePurchaseFailedEvent: " + error);
	}
}
