/*
 * From the pause menu, destroys the running game, returns GameView to the main menu, switches the
 * background music and shows an interstitial ad.
 */
using UnityEngine;

public class PauseBackButton1 : MonoBehaviour {
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void	OnClick() 
	{
        GameEngine.GetInstance().GameDestroy();
		
        GameView.GetInstance().BackMainMenuEx();
		
        MusicManager.GetInstance().PlayBGM((int)(MusicManager.BGM.BGM_3),100);
        AdBannerManager.GetInstance().ShowInterstitialAD();
	}
}
