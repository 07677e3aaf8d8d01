/*
 * Lazily created singleton that starts coin-pack purchases through the Google billing plugin. Each
 * coin Buy method sends a consume request and then a purchase request for the same product ID. The
 * outcome of both arrives later as plugin events, which the billing event listener handles. The
 * class also declares native entry points imported from the app's statically linked code, and a
 * Purchasing flag for callers to track an in-progress purchase.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class IAPConnection
{
	private const int IAP_CONNECTION_TIME_OUT = 60;
    [DllImport ("__Internal")]
	private static extern bool CanPurchase();
    [DllImport ("__Internal")]
	private static extern void Buy2000C();
    [DllImport ("__Internal")]
	private static extern void Buy5000C();
    [DllImport ("__Internal")]
	private static extern void Buy12000C();
    [DllImport ("__Internal")]
	private static extern void Buy21000C();
    [DllImport ("__Internal")]
	private static extern void Buy32000C();
    [DllImport ("__Internal")]
	private static extern void Buy45000C();
    [DllImport ("__Internal")]
	private static extern void Buy99999C();
    [DllImport ("__Internal")]
	private static extern void BuyiAD();
    [DllImport ("__Internal")]
	private static extern void Buy2Minetes();
    [DllImport ("__Internal")]
	private static extern void Buy5Minutes();
    [DllImport ("__Internal")]
	private static extern void BuyFullPackage();
    [DllImport ("__Internal")]
	private static extern void RestorePurchase();
	
	private bool _purchasing;
	private static IAPConnection _instance;

	/// <summary>
	/// The constructor is private, so GetInstance is the only way to obtain the shared instance.
	/// </summary>
	private IAPConnection()
	{

    }

	public static IAPConnection GetInstance()
	{
		// Created on the first call and reused afterwards; no other code path replaces it.
		if (_instance == null)
		{	
			_instance = new IAPConnection();
		}
		return _instance;
	}

	public void ReadProductInfo()
	{

	}

	/// <summary>
	/// Returns true unconditionally; no connectivity check happens here.
	/// </summary>
	public bool NetworkActive()
	{
		return true;
    }
	public void Buy2000Corns()
	{
		// Consume is requested before purchase for the same ID. The consume result arrives
		// separately through consumePurchaseSucceededEvent or consumePurchaseFailedEvent, and only
		// the purchase result credits coins.
		GoogleIAB.consumeProduct("dt_2000coins");
		GoogleIAB.purchaseProduct("dt_2000coins");
	}

	public void Buy5000Corns()
	{
		GoogleIAB.consumeProduct("dt_5000coins");
		GoogleIAB.purchaseProduct("dt_5000coins");
	}
	
	public void Buy12000Corns()
	{
		GoogleIAB.consumeProduct("dt_12000coins");
		GoogleIAB.purchaseProduct("dt_12000coins");
	}
	
	public void Buy21000Corns()
	{
		GoogleIAB.consumeProduct("dt_21000coins");
		GoogleIAB.purchaseProduct("dt_21000coins");
	}
    public void Buy32000Corns()
	{
		GoogleIAB.consumeProduct("dt_32000coins");
		GoogleIAB.purchaseProduct("dt_32000coins");
	}


	public void Buy45000Corns()
	{
		GoogleIAB.consumeProduct("dt_45000coins");
		GoogleIAB.purchaseProduct("dt_45000coins");
	}

	public void Buy99999Corns()
	{
		GoogleIAB.consumeProduct("dt_99999coins");
		GoogleIAB.purchaseProduct("dt_99999coins");
	}

	public void BuyiADRemove()
	{
	}

	public void Buy2Min()
	{
	}
	public void Buy5Min()
	{
	}
	public void BuyFullPack()
	{
	}
	public void RestorePurchaseEx()
	{
	}

	/// <summary>
	/// Nothing in this class reads or writes the flag itself; its value is whatever callers last
	/// assigned.
	/// </summary>
	public bool Purchasing
	{
		get{return _purchasing;}
		set{_purchasing = value;}
	}
}
