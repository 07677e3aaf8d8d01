/*
 * While timed play runs and the user has at least REFRESH_COST_CORNS coins, re-initializes the
 * board through GameEngine and deducts that cost; otherwise it logs or shows a not-enough-coins
 * message.
 */
using UnityEngine;

public class RefreshButton : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void	OnClick() 
	{	
		if (!GameEngine.GetInstance().GameTimePlaying()) 
		{
            Debug.Log("RefreshButton OnClick   but not playing");
			return;
		}
		
		if(UserManager.GetInstance().Corns<UserManager.GetInstance().REFRESH_COST_CORNS)
		{
	        MessageWindow.GetInstance().ShowMessage("", "Not enough gold coins!!! get more???", 5);
			return;
		}
		
		GameEngine.GetInstance().GameReinitNoText();
		UserManager.GetInstance().UseCorns(UserManager.GetInstance().REFRESH_COST_CORNS);
        	Umeng.GA.Use("pRefresh",1,300);
	}
}
