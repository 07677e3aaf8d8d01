// Stand-in for the Android purchase plugin (not the plugin's code): no store is reached, so every
// purchase is answered "RESULT_USER_CANCELED" unless a test's own call to PayNextPurchase makes the
// next one pay.
using System.Collections.Generic;
using UnityEngine;

public class PurchaseInfo
{
	public string productId;
}

public class AndroidPurchases
{
	/// <summary>
	/// The purchases that UpdatePurchase was given, by productId.
	/// </summary>
	public static Dictionary<string, PurchaseInfo> purchases = new Dictionary<string, PurchaseInfo>();
	private static bool payNext;

	/// <summary>
	/// For tests only: the next PurchaseItem pays.
	/// </summary>
	public static void PayNextPurchase()
	{
		payNext = true;
	}

	public static void Load()
	{
		Debug.Log("AndroidPurchases Load");
	}

	public static void StopInAppBilling()
	{
		Debug.Log("AndroidPurchases StopInAppBilling");
	}

	public static void PurchaseItem(string productId)
	{
		string result = payNext ? "RESULT_OK" : "RESULT_USER_CANCELED";
		payNext = false;
		GameObject receiver = GameObject.Find("MyUnityGameObjectReceiver");
		if (receiver != null)
			receiver.SendMessage("OnRequestPurchaseResponse", result);
	}

	public static void UpdatePurchase(PurchaseInfo purchase)
	{
		purchases[purchase.productId] = purchase;
	}
}

namespace IABLitJson
{
	public class JsonMapper
	{
		public static T ToObject<T>(string json)
		{
			return LitJson.JsonMapper.ToObject<T>(json);
		}
	}
}
