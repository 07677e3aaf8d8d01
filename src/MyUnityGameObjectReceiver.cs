/*
 * Receives billing callbacks as string messages and keeps a running text log of them, newest
 * first, exposed through logInfo. OnRequestPurchaseResponse is the handler that credits coins. On
 * RESULT_OK it maps the pack last requested through IABConnection to a GameEngine credit code, and
 * it passes any other message to GameEngine as a failure. OnPurchaseResponse parses its message as
 * JSON into a PurchaseInfo and hands it to AndroidPurchases.
 */
using UnityEngine;
using System;

public class MyUnityGameObjectReceiver : MonoBehaviour
{
    private string _log;

    public string logInfo
    {
        get { return _log; }

    }
	public void OnBillingSupported(string message)
	{
		BillingLog("OnBillingSupported: " + message);
				
		Debug.Log("OnBillingSupported  enter  message=" + message);
	}
	
	
	public void OnPurchaseStateChange(string message)
	{
		BillingLog("OnPurchaseStateChange: " + message);
		
		Debug.Log("OnPurchaseStateChange  enter  message=" + message);
	}
	
	
	public void OnRequestPurchaseResponse(string message)
	{
		BillingLog("OnRequestPurchaseResponse: " + message);
		
		Debug.Log("OnRequestPurchaseResponse  enter  message=" + message);
		
		// The response carries only a result code, so the pack is identified by
		// IABConnection.PurchaseID. An IABConnection must therefore have started, or GetInstance
		// returns null.
		if(string.Equals(message,"RESULT_OK"))
		{
			if(string.Equals(IABConnection.GetInstance().PurchaseID,"dt_2000coins"))
			{
				GameEngine.GetInstance().PurchaseCorns("2000C", null);
			}
			else if(string.Equals(IABConnection.GetInstance().PurchaseID,"dt_5000coins"))
			{
				GameEngine.GetInstance().PurchaseCorns("5000C", null);
			}
			else if(string.Equals(IABConnection.GetInstance().PurchaseID,"dt_12000coins"))
			{
				GameEngine.GetInstance().PurchaseCorns("12000C", null);
			}
			else if(string.Equals(IABConnection.GetInstance().PurchaseID,"dt_21000coins"))
			{
				GameEngine.GetInstance().PurchaseCorns("21000C", null);
			}
			else if(string.Equals(IABConnection.GetInstance().PurchaseID,"dt_32000coins"))
			{
				GameEngine.GetInstance().PurchaseCorns("32000C", null);
			}
			else if(string.Equals(IABConnection.GetInstance().PurchaseID,"dt_45000coins"))
			{
				GameEngine.GetInstance().PurchaseCorns("45000C", null);
			}
			else if(string.Equals(IABConnection.GetInstance().PurchaseID,"dt_99999coins"))
			{
				GameEngine.GetInstance().PurchaseCorns("99999C", null);
			}
			else
			{
				// Reached when no pack ID was recorded or it matches none of the seven. Since this
				// branch requires RESULT_OK, the warning always shows that text.
				MessageWindow.GetInstance().ShowWarning("Purchased item: [" + message + "]");
			}
			
		}
		else
		{
			// The raw response message is forwarded alongside FAIL, unlike the Google listener,
			// which passes null.
			GameEngine.GetInstance().PurchaseCorns("FAIL", message);
		}
				
	}
	
	
	
	public void OnRestoreTransactionsResponse(string message)
	{
		BillingLog("OnRestoreTransactionsResponse: " + message);
		
		Debug.Log("OnRestoreTransactionsResponse  enter  message=" + message);
	}
	
	
	public void OnPurchaseResponse(string message)
	{
		BillingLog("OnPurchaseResponse: " + message);
		
		Debug.Log("OnPurchaseResponse  enter  message=" + message);
		
		PurchaseInfo p = IABLitJson.JsonMapper.ToObject<PurchaseInfo> (message);

		// If the JSON maps to null, nothing is passed to AndroidPurchases.
		if (p == null)
										return;

		AndroidPurchases.UpdatePurchase (p);
					
			
	}
	
	
	public void OnError(string message)
	{
		BillingLog("OnError: " + message);
	}
	
	private void BillingLog(string logInfo)
	{
		// Each entry is prepended, so logInfo reads newest first. On the first call _log is null,
		// which string concatenation treats as empty.
		_log = logInfo + Environment.NewLine + _log;
	}
}
