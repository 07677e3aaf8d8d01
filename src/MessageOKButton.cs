/*
 * Closes the shared message window and carries out the action tied to its type. Types with no case
 * here only close it.
 */
using UnityEngine;
using PureMVC.Patterns;

public class MessageOKButton : MonoBehaviour {
	
	void OnClick () {
		Debug.Log("MessageOKButton  enter");
		MessageWindow.GetInstance().Hide();
		// Reading Type after Hide works because Hide leaves the stored type unchanged.
		switch(MessageWindow.GetInstance().Type) {
			case MessageWindow.MESSAGE_WINDOW_NEW_GAME_CONFIRM: 
			{
				UserManager.GetInstance().Stage = 1;
				MapPanel.GetInstance().GoStage(UserManager.GetInstance().Stage);
				UIManager.GetInstance().ShowView(6);
			}
			break;
			
			case MessageWindow.MESSAGE_WINDOW_BUY_CORNS_CONFIRM: 
			{
				UIManager.GetInstance().ShowView(5);
			}
			break;
			
			case MessageWindow.MESSAGE_WINDOW_PURCHASE_IN_GAME: 
			{
				// Replaces the closed dialog with the gold purchase window, which sets its own
				// type.
				MessageWindow.GetInstance().PurchaseGoldCorns();
			}
			break;

			case MessageWindow.MESSAGE_WINDOW_CUSTOMER_REVIEW: 
			{
				// Sets the notified flag, grants 2000 corns, opens the store page, and reports the
				// bonus to analytics.
				UserManager.GetInstance().NotifiedForReview = true;
				UserManager.GetInstance().AddCorns(2000);
				Application.OpenURL("market://details?id=com.example.DestroyTheTemple");
				
				// SEND GA
				Umeng.GA.Bonus (2000, Umeng.GA.BonusSource.Source2);
			}
			break;
			
			case MessageWindow.MESSAGE_WINDOW_QUIT_GAME: 
			{
				System.Diagnostics.Process.GetCurrentProcess().Kill();
			}
			break;
			
		}
	}
}
