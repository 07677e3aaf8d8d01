/*
 * On click, asks GameEngine for a hint and spends HINT_COST_CORNS coins, but only while timed play
 * is running and the user holds at least that many coins; otherwise it logs or shows a
 * not-enough-coins message and stops.
 */
using UnityEngine;

public class HintButton : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void	OnClick() 
	{	
		if (!GameEngine.GetInstance().GameTimePlaying()) 
		{
            Debug.Log("ChuiButton OnClick   but not playing");
			return;
		}
		
		if(UserManager.GetInstance().Corns<UserManager.GetInstance().HINT_COST_CORNS)
		{
	        MessageWindow.GetInstance().ShowMessage("", "Not enough gold coins!!! get more???", 5);
			return;
		}
		
        MusicManager.GetInstance().PlaySE((int)(MusicManager.SE.SE_POP),100,3);
		GameEngine.GetInstance().Hint();
		UserManager.GetInstance().UseCorns(UserManager.GetInstance().HINT_COST_CORNS);
		
        	Umeng.GA.Use("pHint",1,50);
	}
}
