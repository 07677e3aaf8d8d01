/*
 * Restarts the current level from the pause menu. On stage 1 it restarts for free after an ad;
 * otherwise it requires CONTINUE_COST_CORNS coins and charges them only when RestartLevel reports
 * that the game was paused.
 */
using UnityEngine;

public class PauseNewGameButton : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void	OnClick() 
	{		
		if(UserManager.GetInstance().Stage == 1)
        {   
            AdBannerManager.GetInstance().ShowInterstitialAD();
            
            GameView.GetInstance().RestartLevel();
            return;
        }
		
		if(UserManager.GetInstance().Corns<UserManager.GetInstance().CONTINUE_COST_CORNS)
		{
	        MessageWindow.GetInstance().ShowMessage("", "Not enough gold coins!!! get more???", 5);
			return;
		}
		
        if(!GameView.GetInstance().RestartLevel()) return;
        MusicManager.GetInstance().PlaySE((int)(MusicManager.SE.SE_PASS),100,2);
		UserManager.GetInstance().UseCorns(UserManager.GetInstance().CONTINUE_COST_CORNS);
        	Umeng.GA.Use("pContinue",1,500);
        
        
        AdBannerManager.GetInstance().ShowInterstitialAD();
	}
}
