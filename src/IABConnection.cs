/*
 * Unity component that starts Android billing when it starts and stops billing when it is
 * destroyed, and that launches coin-pack purchases by product ID. Each Buy method stores the
 * requested ID in purchaseID before calling AndroidPurchases.PurchaseItem. A response handler can
 * then read PurchaseID to learn which pack was requested. Only the most recent request is
 * remembered.
 */
using UnityEngine;

public class IABConnection : MonoBehaviour {

	private static IABConnection _instance;

	
	private string purchaseID;

	public string PurchaseID
	{
		get {return purchaseID;}
	}

	void Start () 
	{
		AndroidPurchases.Load();
		// GetInstance returns null until some instance's Start has run. If several instances
		// start, the last one wins.
		_instance = this;
	}

	public static IABConnection GetInstance()
	{
		return _instance;
	}
	
	void OnDestroy()
	{
		AndroidPurchases.StopInAppBilling();
	}

	// Update is called once per frame
	void Update () 
	{
	}

	public void Buy2000Corns()
	{
		purchaseID = "dt_2000coins";
		AndroidPurchases.PurchaseItem("dt_2000coins");
	}

	public void Buy5000Corns()
	{
		purchaseID = "dt_5000coins";
		AndroidPurchases.PurchaseItem("dt_5000coins");
	}
	
	public void Buy12000Corns()
	{
		purchaseID = "dt_12000coins";
		AndroidPurchases.PurchaseItem("dt_12000coins");
	}
	
	public void Buy21000Corns()
	{
		purchaseID = "dt_21000coins";
		AndroidPurchases.PurchaseItem("dt_21000coins");
	}
	public void Buy32000Corns()
	{
		purchaseID = "dt_32000coins";
		AndroidPurchases.PurchaseItem("dt_32000coins");	
	}
	
	
	public void Buy45000Corns()
	{
		purchaseID = "dt_45000coins";
		AndroidPurchases.PurchaseItem("dt_45000coins");
	}
	
	public void Buy99999Corns()
	{
		purchaseID = "dt_99999coins";
		AndroidPurchases.PurchaseItem("dt_99999coins");
	}


}
